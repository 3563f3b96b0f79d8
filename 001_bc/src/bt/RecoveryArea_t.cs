/*
 * Moves a directory aside into a restore folder when constructed, and Recover puts it back,
 * deleting whatever was written to the original path in between.
 */
using System;
using System.IO;

namespace bt
{
	class RecoveryArea_t
	{
		private string mPath;

		private string mTempPath;

		public RecoveryArea_t(string aPath)
		{
			mPath = aPath;

			mTempPath = TempPath();

			this.MoveDirectory(this.mPath, this.mTempPath);
		}

		public void Recover()
		{
			if (Directory.Exists(this.mPath)) {
				Directory.Delete(this.mPath, true);
			}

			this.MoveDirectory(this.mTempPath, this.mPath);
		}

		private unsafe string TempPath()
		{
			int num;
			string path;
			// The name is the string from Module1.xlb followed by Restore- and the current time,
			// as in Restore-yyyyMMdd-HHmmss; if that exists, (1), (2) and so on are appended, up
			// to (100).
			string lpPath = string.Format("{0}Restore-{1:yyyyMMdd-HHmmss}", Module1.ToManagedStringOrNull(Module1.xlb()), DateTime.Now);

			num = 0;
			string result = lpPath;
			if (Directory.Exists(lpPath)) {
				while (num < 100) {
					num = num + 1;
					path = string.Format("{0}({1})", lpPath, num);
					result = path;
					if (!Directory.Exists(path)) {
						break;
					}
				}
			}
			return result;
		}

		private void CopyDirectory(string aSource, string aDestination)
		{
			if (!Directory.Exists(aDestination)) {
				Directory.CreateDirectory(aDestination);
			}

			foreach (string file in Directory.GetFiles(aSource)) {
				string destFileName = Path.Combine(aDestination, Path.GetFileName(file));
				// Existing files at the destination are overwritten.
				File.Copy(file, destFileName, true);
			}

			foreach (string directory in Directory.GetDirectories(aSource)) {
				string destDirName = Path.Combine(aDestination, Path.GetFileName(directory));
				this.CopyDirectory(directory, destDirName);
			}
		}

		private void MoveDirectory(string aSource, string aDestination)
		{
			// Directory.Move cannot cross volumes, so a source on a different root is copied
			// recursively and then deleted.
			if (Directory.GetDirectoryRoot(aSource).Equals(Directory.GetDirectoryRoot(aDestination), StringComparison.OrdinalIgnoreCase)) {
				Directory.Move(aSource, aDestination);
			} else {
				this.CopyDirectory(aSource, aDestination);
				Directory.Delete(aSource, true);
			}
		}
	}
}
