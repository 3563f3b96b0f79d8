/*
 * Holds a native KML ground-overlay id handle together with display values for one overlay. These
 * are the name, draw order, file size, resolution, format, dimensions, image path and URL,
 * validity and visibility flags, and download state, and they are exposed through read-only
 * properties. The numeric fields start at sentinel values, and DrawOrder turns the draw-order
 * sentinel into an empty string. A static map of tags keyed by string is shared by every instance,
 * and two static methods hand it to Collections.Erase. Disposing a tag disposes its id handle.
 */
using gdb;
using System;
using System.Collections.Generic;

namespace bc
{
    partial class GroundOverlayTag_t : IDisposable
    {
        private readonly NativeInterop.KmlGroundOverlayIdHandle mId;
        private string mName = null;
        /// <summary>
        /// -1 is the "no draw order" value that the DrawOrder property checks for.
        /// </summary>
        private int mDrawOrder = -1;
        private string mFileSizeString = null;
        /// <summary>
        /// UInt32.MaxValue is the starting value for a size, so a real size can never be confused
        /// with zero.
        /// </summary>
        private UInt32 mFileSize = UInt32.MaxValue;
        private string mResolutionString = null;
        private string mFormat = null;
        private string mDimensions = null;
        /// <summary>
        /// Width and height start at -1 rather than 0.
        /// </summary>
        private int mWidth = (-1);
        private int mHeight = (-1);
        private string mImagePath = null;
        private string mImageUrl = null;
        private bool mHasValidImage = false;
        private bool mHasDownloadableContent = false;
        private bool mVisible = false;
        private KmlGroundOverlay_t.DownloadState_t mDownloadState = KmlGroundOverlay_t.DownloadState_t.eNeitherPending;
        private bool mHasChanged = false;
        private bool mReceivingUpdate = false;
        #region Static Members
        /// <summary>
        /// Static, so every GroundOverlayTag_t instance shares this one map.
        /// </summary>
        private static Dictionary<string, GroundOverlayTag_t> mTagMap = new Dictionary<string, GroundOverlayTag_t>();
        private static string mUnknownStr = "<Unknown>";
        /// <summary>
        /// Does the same thing as HandleKmlGroundOverlaysCleared: both pass the shared map to
        /// Collections.Erase.
        /// </summary>
        public static void Flush()
        {
            Cli.Infrastructure.Collections.Erase(mTagMap);
        }
        public static void HandleKmlGroundOverlaysCleared()
        {
            Cli.Infrastructure.Collections.Erase(mTagMap);
        }
        #endregion

        #region Constructors
        #endregion

        #region IDisposable Members
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool A_0)
        {
            if (A_0)
            {
                try
                {
                    // Free other state (managed objects).
                }
                finally
                {
                    // The handle is disposed in finally, so it goes even if cleanup in the try
                    // block throws.
                    mId.Dispose();
                }
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Reads the raw pointer from mId on every access. Dispose disposes that same handle.
        /// </summary>
        public unsafe KmlGroundOverlayId_t* GroundOverlayId
        {
            get
            {
                return mId.UnsafePointer;
            }
        }

        public string Name
        {
            get
            {
                return mName;
            }
        }
        public string DrawOrder
        {
            get
            {
                // Example: a draw order of 3 gives "3", and the -1 sentinel gives "" rather than
                // "-1".
                int intDrawOrder = mDrawOrder;
                if (intDrawOrder == -1)
                {
                    return string.Empty;
                }
                else
                {
                    return Convert.ToString(intDrawOrder);
                }
            }
        }
        public string FileSizeString
        {
            get
            {
                return mFileSizeString;
            }
        }
        public UInt32 FileSize
        {
            get
            {
                return mFileSize;
            }
        }
        public string ResolutionString
        {
            get
            {
                return mResolutionString;
            }
        }
        public string Format
        {
            get
            {
                return mFormat;
            }
        }
        public string Dimensions
        {
            get
            {
                return mDimensions;
            }
        }
        public int Width
        {
            get
            {
                return mWidth;
            }
        }
        public int Height
        {
            get
            {
                return mHeight;
            }
        }
        public string ImagePath
        {
            get
            {
                return mImagePath;
            }
        }
        public string ImageUrl
        {
            get
            {
                return mImageUrl;
            }
        }
        public bool HasValidImage
        {
            get
            {
                return mHasValidImage;
            }
        }
        public bool HasDownloadableContent
        {
            get
            {
                return mHasDownloadableContent;
            }
        }
        public bool Visible
        {
            get
            {
                return mVisible;
            }
        }
        public KmlGroundOverlay_t.DownloadState_t DownloadState
        {
            get
            {
                return mDownloadState;
            }
        }
        #endregion
    }
}
