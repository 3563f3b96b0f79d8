/*
 * Two argument holders for photo share commands: one carries login credentials and the other a
 * list of photos with a target album id. The upload holder moves its photos into a caller's list
 * once and then drops its own reference.
 */
using System.Collections.Generic;

namespace bc
{
	/// <summary>
	/// Arguments of the login command
	/// </summary>
	class PhotoShareModuleLoginArgs_t
	{
		public string mUsername;
		public string mPassword;

		public PhotoShareModuleLoginArgs_t(string aUsername, string aPassword)
		{
			mUsername = aUsername;
			mPassword = aPassword;
		}
	
	}
	
		
	class PhotoShareModuleUploadArgs_t : System.IDisposable
	{
		public List<PhotoUpload_t>	mPhotoUploads;
		public string					mAlbumId;


        /// <summary>
        /// Stores the caller's list itself, not a copy.
        /// </summary>
        public PhotoShareModuleUploadArgs_t (List<PhotoUpload_t> aPhotos, string aAlbumId) {
            mPhotoUploads = aPhotos;
            mAlbumId = aAlbumId;
        }

        /// <summary>
        /// Since the list was not copied, Clear also empties the list given to the constructor. A
        /// second call passes null to AddRange, which throws ArgumentNullException.
        /// </summary>
        public void Transfer(List<PhotoUpload_t> aPhotoUploads) {
            aPhotoUploads.AddRange (mPhotoUploads);
            mPhotoUploads.Clear();
            mPhotoUploads = null;
        }

		/// <summary>
		/// Nothing is held that needs releasing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
			}
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
