/*
 * Keeps a photo's path and shows only its file name through ToString; Dispose has nothing to
 * release.
 */
namespace bc
{
	using System;
	using System.Runtime.InteropServices;
	
	class GeotaggedPhoto_t : System.IDisposable
	{
		private string mFilePath;
		private string mPhotoname;
		
		// Properties 
		public string FilePath
		{
			get
			{
				return this.mFilePath;
			}
		}
		
		public GeotaggedPhoto_t(string aFilePath)
		{
			this.mFilePath = aFilePath;
			// GetFileName keeps the part after the last separator, so "C:\a\b.jpg" gives "b.jpg".
			this.mPhotoname = System.IO.Path.GetFileName(aFilePath);
		}
		
		// Methods 
		public override string ToString()
		{
			return this.mPhotoname;
		}
		
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}
		
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
