/*
 * Holds a native thumbnail and a waypoint id in two wrappers and exposes raw pointers to both.
 */
using System;

namespace cz
{
    internal class ThumbnailData_t : IDisposable
    {
        private readonly clr.alj mThumbnail = new clr.alj();
        private readonly clr.vz mId = new clr.vz();
        private string mPhotoPath;
        public string PhotoPath
        {
            get
            {
                return mPhotoPath;
            }
        }

        #region Member Functions

        /// <summary>
        /// The pointers returned by GetId and GetThumbnail come from the wrappers that ReleaseData
        /// resets.
        /// </summary>
        public unsafe gdb.WaypointId_t* GetId()
        {
            return mId.Get();
        }

        public unsafe gdb.Thumbnail_t* GetThumbnail()
        {
            return mThumbnail.Get();
        }

        private void ReleaseData()
        {
            mThumbnail.Reset();
            mId.Reset();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Resets both wrappers first, then disposes the id and then the thumbnail. The nested
        /// finally blocks let each later step run even if an earlier step throws.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseData();
                }
                finally
                {
                    try
                    {
                        ((IDisposable)mId).Dispose();
                    }
                    finally
                    {
                        ((IDisposable)mThumbnail).Dispose();
                    }
                }
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }

}
