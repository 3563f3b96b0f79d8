using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using BaseCamp.Recovery;

namespace bc
{
	/// <summary>
	/// Keeps the application data path and a collection of image directories.
	/// A backup is one zip file: the data folder under "Data", and the n-th image directory
	/// under "Images/n". A restore first saves the current data as the previous version, so
	/// RestorePreviousVersion undoes the last restore.
	/// </summary>
	internal class BackupRestore_t
	{
		string mAppDataPath;
		System.Collections.Specialized.StringCollection mImageDirectories;

		private const string cDataFolder = "Data";
		private const string cImagesFolder = "Images";

		public BackupRestore_t()
		{
			mAppDataPath = Module1.GetAppDataPath();
			mImageDirectories = Module1.GetApplicationFeatures().BackupImageDirectories();
		}

		/// <summary>
		/// The backup made of the data that the last restore replaced; it lies beside the data
		/// folder, since a restore moves that folder away.
		/// </summary>
		private string PreviousVersionFile
		{
			get { return mAppDataPath.TrimEnd('\\', '/') + ".previous.zip"; }
		}

		/// <summary>
		/// Writes the backup to the file named by the worker's argument. A cancelled backup leaves
		/// no file behind.
		/// </summary>
		public void Backup(BackgroundWorker aWorker, DoWorkEventArgs aArgs)
		{
			string vFile = (string)aArgs.Argument;
			if (!Write(vFile, aWorker))
			{
				File.Delete(vFile);
				aArgs.Cancel = true;
			}
		}

		public void Restore(BackgroundWorker aWorker, DoWorkEventArgs aArgs)
		{
			string vPrevious = PreviousVersionFile + ".new";
			if (!Write(vPrevious, aWorker))
			{
				File.Delete(vPrevious);
				aArgs.Cancel = true;
				return;
			}
			Read((string)aArgs.Argument, aWorker);
			File.Delete(PreviousVersionFile);
			File.Move(vPrevious, PreviousVersionFile);
		}

		public void RestorePreviousVersion(BackgroundWorker aWorker, DoWorkEventArgs aArgs)
		{
			if (!File.Exists(PreviousVersionFile))
			{
				throw new FileNotFoundException("There is no previous version to restore.", PreviousVersionFile);
			}
			string vCurrent = PreviousVersionFile + ".new";
			if (!Write(vCurrent, aWorker))
			{
				File.Delete(vCurrent);
				aArgs.Cancel = true;
				return;
			}
			Read(PreviousVersionFile, aWorker);
			File.Delete(PreviousVersionFile);
			File.Move(vCurrent, PreviousVersionFile);
		}

		/// <summary>
		/// Gathers the folders in a staging folder laid out as the backup and zips it. Returns
		/// false when the user cancelled; the caller removes the partial file.
		/// </summary>
		private bool Write(string aFile, BackgroundWorker aWorker)
		{
			aWorker.ReportProgress(-1, "Backing up data...");
			string vStage = StagingFolder();
			try
			{
				if (!CopyDirectory(mAppDataPath, Path.Combine(vStage, cDataFolder), aWorker))
				{
					return false;
				}
				for (int i = 0; i < mImageDirectories.Count; i++)
				{
					if (Directory.Exists(mImageDirectories[i]) && !CopyDirectory(mImageDirectories[i], Path.Combine(Path.Combine(vStage, cImagesFolder), i.ToString()), aWorker))
					{
						return false;
					}
				}
				File.Delete(aFile);
				ZipFile.CreateFromDirectory(vStage, aFile);
				return true;
			}
			finally
			{
				Directory.Delete(vStage, true);
			}
		}

		/// <summary>
		/// Replaces the data folder and the image directories with the backup's content. The old
		/// data folder is moved aside first and put back if the copy fails; once reading starts
		/// the user can no longer cancel.
		/// </summary>
		private void Read(string aFile, BackgroundWorker aWorker)
		{
			aWorker.WorkerSupportsCancellation = false;
			aWorker.ReportProgress(-1, "Restoring data...");
			string vStage = StagingFolder();
			try
			{
				ZipFile.ExtractToDirectory(aFile, vStage);
				string vData = Path.Combine(vStage, cDataFolder);
				if (!Directory.Exists(vData))
				{
					throw new InvalidDataException("The file is not a backup.");
				}
				RecoveryArea_t vArea = Directory.Exists(mAppDataPath) ? new RecoveryArea_t(mAppDataPath) : null;
				try
				{
					CopyDirectory(vData, mAppDataPath, aWorker);
					// Image folders of the backup that this program no longer has are left out.
					for (int i = 0; i < mImageDirectories.Count; i++)
					{
						string vImages = Path.Combine(Path.Combine(vStage, cImagesFolder), i.ToString());
						if (Directory.Exists(vImages))
						{
							CopyDirectory(vImages, mImageDirectories[i], aWorker);
						}
					}
				}
				catch
				{
					if (vArea != null)
					{
						vArea.Recover();
					}
					throw;
				}
			}
			finally
			{
				Directory.Delete(vStage, true);
			}
		}

		private static string StagingFolder()
		{
			string vStage = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(vStage);
			return vStage;
		}

		/// <summary>
		/// Returns false, leaving the copy unfinished, when the user cancels.
		/// </summary>
		private static bool CopyDirectory(string aSource, string aDestination, BackgroundWorker aWorker)
		{
			Directory.CreateDirectory(aDestination);
			foreach (string vFile in Directory.GetFiles(aSource))
			{
				if (aWorker.CancellationPending)
				{
					return false;
				}
				File.Copy(vFile, Path.Combine(aDestination, Path.GetFileName(vFile)), true);
			}
			foreach (string vDirectory in Directory.GetDirectories(aSource))
			{
				if (!CopyDirectory(vDirectory, Path.Combine(aDestination, Path.GetFileName(vDirectory)), aWorker))
				{
					return false;
				}
			}
			return true;
		}
	}
}
