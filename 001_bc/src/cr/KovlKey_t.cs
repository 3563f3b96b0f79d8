/*
 * Row data for a KML overlay in the folder data list cache. Tag fetches the overlay for this Key
 * on each read, while the other getters return the stored draw order, image count, highest
 * resolution and maximum file size unchanged.
 */
namespace cr
{
    internal class KovlKey_t : bc.FolderDataListCache_t.KeyTag_t
    {
        private int mDrawOrder;
        private int mImageCount;
        /// <summary>
        /// Held as long, like mMaxFileSize, so values beyond the int range still fit.
        /// </summary>
        private long mHighestResolution;
        private long mMaxFileSize;

        public override object Tag
        {
            get
            {
                object a = bc.KmlOverlayTag_t.Overlay(this.Key);
                return a;
            }
        }

        public int DrawOrder
        {
            get
            {
                int a = this.mDrawOrder;
                return a;
            }
        }

        public int ImageCount
        {
            get
            {
                int a = this.mImageCount;
                return a;
            }
        }

        public long HighestResolution
        {
            get
            {
                long a = this.mHighestResolution;
                return a;
            }
        }

        public long MaxFileSize
        {
            get
            {
                long a = this.mMaxFileSize;
                return a;
            }
        }
    }
}
