/*
 * Holds one album's id, name, description and cover image, keeping the cover in a clr.AutoImage
 * holder. HasImage is true only while that holder has a non-null image. Dispose resets the holder
 * to null and then disposes it.
 */
using System;
using System.Drawing;

namespace BaseCamp.Client
{
    internal class PhotoAlbum_t : IDisposable
    {
        private string mId;
        private string mName;
        private string mDescription;
        /// <summary>
        /// The holder is readonly, so the album keeps the same holder for its whole life and only
        /// its content is reset.
        /// </summary>
        private readonly clr.AutoImage mAlbumCover = new clr.AutoImage();

        private void ClearAlbumCover()
        {
            mAlbumCover.Reset(null);
        }

        public string Id
        {
            get { return mId; }
        }

        public string Name
        {
            get { return mName; }
        }

        public string Description
        {
            get { return mDescription; }
        }

        public bool HasImage
        {
            get { return mAlbumCover.Get() != null; }
        }

        public System.Drawing.Image AlbumCover
        {
            get { return mAlbumCover.Get(); }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The reset is in a try block so the holder is disposed in the finally even if
                // Reset throws.
                try
                {
                    this.mAlbumCover.Reset(null);
                }
                finally
                {
                    ((IDisposable)this.mAlbumCover).Dispose();
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
