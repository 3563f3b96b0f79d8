namespace bc
{
	/// <summary>
	/// Keeps the application data path and a collection of image directories.
	/// </summary>
	internal class BackupRestore_t
	{
		string mAppDataPath;
		System.Collections.Specialized.StringCollection mImageDirectories;
	}
}
