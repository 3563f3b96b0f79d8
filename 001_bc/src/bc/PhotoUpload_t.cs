using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;

namespace bc
{
    /// <summary>
    /// Holds one upload's name, path, status and optional image. Disposing it resets and then
    /// disposes mImage.
    /// </summary>
    internal class PhotoUpload_t : System.IDisposable
    {
        private string mName;
        private string mFilePath;
        private string mStatus;
        private readonly clr.alu mImage;

        /// <summary>
        /// The upload takes the thumbnail over; aImage is left empty (or may be null: no image).
        /// </summary>
        public PhotoUpload_t(string aName, string aFilePath, string aStatus, NativeInterop.IconData aImage)
        {
            mName = aName;
            mFilePath = aFilePath;
            mStatus = aStatus;
            mImage = new clr.alu();
            mImage.Reset(aImage != null ? aImage.Release() : null);
        }

        public string Name { get { return mName; } }

        public string FilePath { get { return mFilePath; } }

        public string Status
        {
            get { return mStatus; }
            set { mStatus = value; }
        }

        /// <summary>
        /// HasImage and Image read the same mImage.Get(), so they always agree. FillPhotos gives an
        /// item no image index when this is false.
        /// </summary>
        public Boolean HasImage { get { return mImage.Get() != null; } }

        public Image Image { get { return mImage.Get(); } }

        private void ReleaseImage()
        {
            mImage.Reset(null);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(Boolean A_0)
        {
            if (A_0)
            {
                try
                {
                    // The finally makes mImage.Dispose run even if the reset throws.
                    mImage.Reset(null);
                }
                finally
                {
                    mImage.Dispose();
                }
            }
        }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose
            // ( Boolean A_0) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
