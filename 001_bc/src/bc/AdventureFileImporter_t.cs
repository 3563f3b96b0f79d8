using System.Collections.Generic;

namespace bc
{
	/// <summary>
	/// Imports files into an adventure: those the adventure takes itself (its photos and videos)
	/// go in directly, the rest are kept for the ordinary data import.
	/// </summary>
	internal class AdventureFileImporter_t
	{
		private readonly List<string> mUnsupportedFiles = new List<string>();

		public List<string> UnsupportedFiles
		{
			get { return mUnsupportedFiles; }
		}

		public unsafe void ImportFiles(string[] aFiles, Adventure_t aAdventure)
		{
			mUnsupportedFiles.Clear();
			foreach (string vFile in aFiles)
			{
				if (!Module1.ImportAdventureFile(aAdventure.Adventure, vFile))
				{
					mUnsupportedFiles.Add(vFile);
				}
			}
		}
	}
}
