/*
 * An owner-drawn combo whose drop-down is an ImageChooserPanel_t. The panel's selection is the
 * combo's ImageIndex, and the closed box paints the selected image. Each change in the panel
 * repaints the box and is passed on as ImageIndexChanged.
 */
using System;
using System.Windows.Forms;

namespace bc {
    // Specialized combo box that internally uses ImageChooserPanel_t to display images
    internal partial class ImageChooserCombo_t : NativeInterop.CustomComboBox_t {

        private event EventHandler ImageIndexChangedEvent;

        protected ImageChooserPanel_t mPanel;

        public ImageChooserCombo_t() {
            bool allocationSucceeded = false;

            try {
                this.DrawMode = DrawMode.OwnerDrawFixed;

                // The drop-down shows the image panel, whose choice is the combo's.
                mPanel = new ImageChooserPanel_t();
                // Hooked before the panel is handed to the base Control property, which hosts it
                // in the drop-down form and disposes it if it is replaced.
                mPanel.ImageIndexChanged += new EventHandler(HandleImageIndexChanged);
                this.Control = mPanel;

                allocationSucceeded = true;
            }
            finally {
                if( ! allocationSucceeded )
                    base.Dispose(true);
            }
        }

        #region IDisposable Members


        /// <summary>
        /// The combo's own listeners are let go with it.
        /// </summary>
        private void ReleaseResources() {
            ImageIndexChangedEvent = null;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing) {
            if( disposing ) {

                try {
                    this.ReleaseResources(  );
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                base.Dispose(false);
            }
        }

        #endregion

        #region Properties
        // ---------------

        public virtual int ImageIndex {
            // -1 when the panel has no selection.
            get { return mPanel.ImageIndex; }
            set { mPanel.ImageIndex = value; }
        }

        public event EventHandler ImageIndexChanged {
            // Handlers are kept in a private field so that HandleImageIndexChanged can raise them
            // and ReleaseResources can drop them all.
            add { ImageIndexChangedEvent = (EventHandler) Delegate.Combine( ImageIndexChangedEvent, value ); }
            remove { ImageIndexChangedEvent = (EventHandler) Delegate.Remove( ImageIndexChangedEvent, value ); }
        }

        // ---------------
        #endregion


        #region Event Helpers
        // -----------------

        /// <summary>The closed combo shows the panel's chosen image.</summary>
        protected override unsafe void OnDrawItem(DrawItemEventArgs aArgs) {
            aArgs.DrawBackground();

            // Null when nothing is selected; only the background is drawn then.
            gdi.DibSection_t* image = mPanel.Image;

            if( image != null )
                Module1.DrawDibSection(aArgs.Graphics, image, System.Drawing.Rectangle.Inflate(aArgs.Bounds, -1, -1));

            base.OnDrawItem(aArgs);
        }

        protected virtual void HandleImageIndexChanged(object aSender, EventArgs aArgs) {
            // The box is marked for repainting before listeners hear of the change; the sender
            // passed on to them is the panel.
            this.Invalidate();

            if( ImageIndexChangedEvent != null )
                ImageIndexChangedEvent( aSender, aArgs );
        }

        // -----------------
        #endregion
    }
}
