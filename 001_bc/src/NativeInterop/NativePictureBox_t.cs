/*
 * A user control that paints a native DIB section at its own size plus an inner padding. It holds
 * its own counted reference to the image through a SharedImageHandle and reads the width and
 * height once, at construction. That reference is let go only after the control itself is
 * disposed. IndexedPictureBox_t adds a fixed integer index to each picture.
 */
using System;
using System.Windows.Forms;
using NativeMethods = Module1;

namespace NativeInterop {

    internal partial class NativePictureBox_t : UserControl {
        private readonly SharedImageHandle mImage;
        private System.Windows.Forms.Padding mInternalPadding;

        private int mImageWidth;
        private int mImageHeight;

        /// <summary>
        /// Shows aImage (its own reference on it) at the image's size.
        /// </summary>
        public unsafe NativePictureBox_t(SharedImageHandle aImage) {
            // The copy takes an extra reference, so the caller may dispose its own handle once
            // this constructor returns.
            mImage = new SharedImageHandle(aImage);
            mInternalPadding = System.Windows.Forms.Padding.Empty;
            gdi.DibSection_t* image = this.Image;
            mImageWidth = NativeMethods.GetDibSectionWidth(image);
            mImageHeight = NativeMethods.GetDibSectionHeight(image);
            this.AutoSizeControl();
        }

        protected override void OnAutoSizeChanged(EventArgs aArgs) {
            base.OnAutoSizeChanged(aArgs);

            AutoSizeControl();
        }

        public unsafe gdi.DibSection_t* Image {
            // Looked up through the handle on each call rather than stored.
            get { return NativeMethods.GetDibSection(mImage.Get()); }
        }

        public System.Windows.Forms.Padding InternalPadding {
            get { return mInternalPadding; }
            set {
                mInternalPadding = value;
                this.AutoSizeControl();
            }
        }

        protected void AutoSizeControl() {
            // Example: a 16x16 image with a padding of 2 on every side gives a 20x20 control.
            this.Height = mInternalPadding.Vertical + mImageHeight;
            this.Width = mInternalPadding.Horizontal + mImageWidth;
        }

        protected override unsafe void OnPaint(PaintEventArgs aArgs) {
            base.OnPaint(aArgs);

            // Drawn at the image's own size, offset by the padding's left and top.
            NativeMethods.DrawDibSection(aArgs.Graphics, this.Image, new System.Drawing.Rectangle(mInternalPadding.Left, mInternalPadding.Top, mImageWidth, mImageHeight));
        }

        public void ReleaseImageResources() {
        }

        #region IDisposable Members

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing) {
            if( disposing ) {

                try {
                    ReleaseImageResources(  );
                }
                finally {
                    // The nested finally blocks release the image reference even if base disposal
                    // throws, and only after the control has been disposed.
                    try {
                        base.Dispose (true);
                    }
                    finally {
                        ((IDisposable)mImage).Dispose();
                    }
                }
            }
            else {
                base.Dispose (false);
            }
        }

        #endregion
    }


    internal class IndexedPictureBox_t : NativePictureBox_t {
        /// <summary>
        /// Fixed at construction and read back by ImageChooserPanel_t as its ImageIndex.
        /// </summary>
        private int mIndex;

        public IndexedPictureBox_t(int aIndex, SharedImageHandle aImage)
         : base( aImage ) {
            bool allocationSucceeded = false;

            try {
                mIndex = aIndex;
                allocationSucceeded = true;
            }
            finally {
                if( ! allocationSucceeded )
                    base.Dispose(true);
            }
        }

        public int Index { get { return mIndex; } }
    }
}
