/*
 * Key for a KML overlay list entry. Tag resolves the inherited key through KmlOverlayTag_t on each
 * read, and the properties return the draw order, image count, highest resolution and largest file
 * size held in the key.
 */
using bc;
using gdb;
using System;
using System.Windows.Forms;

namespace af
{
    internal class KovlKey_t : FolderDataListCache_t.KeyTag_t
    {
        private Int32 mDrawOrder;
        private Int32 mImageCount;
        private Int64 mHighestResolution;
        private Int64 mMaxFileSize;

        unsafe public override Object Tag
        {
            get
            {
                return KmlOverlayTag_t.Overlay( mKey );
            }
        }

        public Int32 DrawOrder
        {
            get { return mDrawOrder; }
        }

        public Int32 ImageCount
        {
            get { return mImageCount; }
        }

        public Int64 HighestResolution
        {
            get { return mHighestResolution; }
        }

        public Int64 MaxFileSize
        {
            get { return mMaxFileSize; }
        }
    }
}
