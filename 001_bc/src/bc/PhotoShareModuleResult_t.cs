/*
 * Result types for photo share actions: a base with a message and a success flag, defaulting to
 * empty and false, and two subclasses that also carry a result list. Each subclass hands its list
 * to the caller once through Transfer, which copies the items over, clears its own list and sets
 * the field to null. Their Dispose overrides only forward to the base, which releases nothing.
 */
using System.Collections.Generic;
using PhotoAlbum_t = BaseCamp.Client.PhotoAlbum_t;


namespace bc
{
	/// <summary>
	/// Framework for returning status information regarding the result of an action
	/// </summary>
	class PhotoShareModuleResult_t : System.IDisposable
	{
		public string mMessage;
		public bool mSucceded = false;


        /// <summary>
        /// A result counts as failed until code sets mSucceded to true.
        /// </summary>
        public PhotoShareModuleResult_t() {
            mMessage = string.Empty;
            mSucceded = false;
        }

		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}

			
    class PhotoShareModuleAlbumRequestResult_t : PhotoShareModuleResult_t
    {
        public List<PhotoAlbum_t> mPhotoAlbums;


        public PhotoShareModuleAlbumRequestResult_t() {
            mPhotoAlbums = new List<PhotoAlbum_t>();
        }

        /// <summary>
        /// Works only once: after it, mPhotoAlbums is null, and a second call throws
        /// ArgumentNullException from AddRange.
        /// </summary>
        public void Transfer(List<PhotoAlbum_t> aPhotoAlbums) {
            aPhotoAlbums.AddRange(mPhotoAlbums);
            mPhotoAlbums.Clear();
            mPhotoAlbums = null;
        }


		/// <summary>
		/// The try block is empty, so this only forwards disposing to the base.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try 
				{
					
				}
				finally 
				{
					base.Dispose(true);	
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

    }

	class PhotoShareModuleUploadRequestResult_t  : PhotoShareModuleResult_t 
	{
		public List<PhotoUpload_t> mUploadResults;

		public PhotoShareModuleUploadRequestResult_t()
		{
			mUploadResults = new List<PhotoUpload_t>();
		}

		/// <summary>
		/// Same one-time rule as the album Transfer; the list is null afterwards.
		/// </summary>
		public void Transfer(List<PhotoUpload_t> aUploadResults)
		{
			aUploadResults.AddRange(mUploadResults);
			mUploadResults.Clear();
			mUploadResults = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try 
				{
					
				}
				finally 
				{
					base.Dispose(true);	
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

    }

}
