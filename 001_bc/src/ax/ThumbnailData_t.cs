/*
 * Holds a waypoint id and a thumbnail in two holder objects and hands out raw pointers from each
 * through GetId and GetThumbnail. Dispose first resets both holders to null, then disposes the id
 * holder and then the thumbnail holder.
 */
using System;
using System.Runtime.ExceptionServices;


namespace ax
{
    class ThumbnailData_t : IDisposable
    {
        private readonly clr.atv mThumbnail;
        private readonly clr.als mId;
        private string mPhotoPath;

        public string PhotoPath
        {
            get { return mPhotoPath; }
        }

        /// <summary>
        /// The pointer comes straight from the holder, so it must not be used once Dispose has
        /// reset that holder.
        /// </summary>
        unsafe public gdb.WaypointId_t* GetId()
        {
            return mId.Get();
        }

        unsafe public gdb.Thumbnail_t* GetThumbnail()
        {
            return mThumbnail.Get();
        }

        private unsafe void DisposeData()
        {
            mThumbnail.Reset(null);
            mId.Reset(null);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                // The nested finally blocks make each later step run even if an earlier reset or
                // dispose throws.
                try
                {
                    DisposeData();
                }
                finally
                {
                    //Dispose the managed, contained objects
                    try
                    {
                        ((IDisposable)mId).Dispose();
                    }
                    finally
                    {
                        try
                        {
                            ((IDisposable)mThumbnail).Dispose();
                        }
                        finally
                        {
                        }
                    }
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
