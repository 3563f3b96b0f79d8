/*
 * Wraps a native thumbnail and a waypoint id, each held in its own handle object, and hands out
 * raw pointers to them. Disposal resets both handles with null and then disposes the two wrappers.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;


namespace bj
{
    internal class ThumbnailData_t : IDisposable
    {
        private readonly NativeInterop.ThumbnailHandle mThumbnail;
        private readonly NativeInterop.WaypointIdHandle mId;

        private string mPhotoPath;

        public string PhotoPath
        {
            get
            {
                return mPhotoPath;
            }
        }

        /// <summary>
        /// Returns whatever pointer the id handle holds at the moment of the call, so the result
        /// reflects any reset done by Dispose.
        /// </summary>
        public unsafe Database.WaypointId_t* GetId()
        {
            return mId.Get();
        }

        public unsafe Database.Thumbnail_t* GetThumbnail()
        {
            return mThumbnail.Get();
        }


        /// <summary>
        /// The thumbnail handle is reset before the id handle, and null is passed to each.
        /// </summary>
        private unsafe void ReleaseHandles()
        {
            mThumbnail.Reset(null);
            mId.Reset(null);
        }


        // Dispose() calls Dispose(true)
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The nested finally blocks make the id and thumbnail wrappers still get disposed even
            // if ReleaseHandles or an earlier Dispose throws. When disposing is false, nothing is
            // done.
            if (disposing)
            {
                try
                {
                    ReleaseHandles();
                }
                finally
                {
                    try
                    {
                        ((IDisposable)this.mId).Dispose();
                    }
                    finally
                    {
                        try
                        {
                            ((IDisposable)this.mThumbnail).Dispose();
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
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
