/*
 * A one-column, vertically scrolling panel of image groups, from which one picture is chosen. It
 * tracks two pictures: the hovered one, which is highlighted, and the selected one, whose index is
 * the panel's ImageIndex (-1 when none). A click selects a picture, Return selects the hovered
 * one, and Escape leaves the selection as it is. Each of these hides the panel, which closes the
 * drop-down when the panel is hosted by a CustomComboBox_t. Every assignment of the selection
 * raises ImageIndexChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc {

    // Specialized control used to choose from one of the images within a set
    internal class ImageChooserPanel_t : FlowLayoutPanel {

        private event EventHandler ImageIndexChangedEvent;

        private NativeInterop.IndexedPictureBox_t mSelectedImage;
        private NativeInterop.IndexedPictureBox_t mHoverImage;

        public ImageChooserPanel_t() {
            InitializeComponent();
        }

        private void ReleaseResources() {
        }

        #region IDisposable Members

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
        // ---------------------

        public unsafe gdi.DibSection_t* Image {
            get {
                NativeInterop.IndexedPictureBox_t image = mSelectedImage;

                // Null when nothing is selected.
                return (image == null) ? null : image.Image;
            }
        }

        public int ImageIndex {
            get {
                NativeInterop.IndexedPictureBox_t image = mSelectedImage;

                return (image == null) ? -1 : image.Index;
            }
            set {

                NativeInterop.IndexedPictureBox_t image = mSelectedImage;

                // Setting the current index does nothing; an index that no group holds clears both
                // the hover and the selection (with none selected, nothing changes: no notice, which
                // Mono's binding would answer by writing no symbol over one that has no image here).
                if( image == null || image.Index != value ) {
                    // Example: with index 3 selected, setting 3 does nothing; setting 7 when a
                    // group holds it moves both hover and selection there and raises the event;
                    // setting 99, which no group holds, clears both, raises the event and leaves
                    // ImageIndex at -1.
                    NativeInterop.IndexedPictureBox_t chosenImage = FindImage(value);
                    if( chosenImage == null && image == null )
                        return;

                    // Hover is set first, so the highlight follows the new selection.
                    HoverImage = chosenImage;
                    SelectedImage = chosenImage;
                }
            }
        }

        public event EventHandler ImageIndexChanged {
            add { ImageIndexChangedEvent = (EventHandler) Delegate.Combine( ImageIndexChangedEvent, value ); }
            remove { ImageIndexChangedEvent = (EventHandler) Delegate.Remove( ImageIndexChangedEvent, value ); }
        }

        protected NativeInterop.IndexedPictureBox_t SelectedImage {
            get { return mSelectedImage; }
            set {
                mSelectedImage = value;
                // Raised on every assignment, even of the same picture; the ImageIndex setter
                // skips that case, but the click and Return paths do not.
                this.OnImageChanged(EventArgs.Empty);
            }
        }

        protected NativeInterop.IndexedPictureBox_t HoverImage {
            get { return mHoverImage; }
            set {
                NativeInterop.IndexedPictureBox_t temp = mHoverImage;

                // The old picture returns to its default colour before the new one takes the menu
                // highlight, so the highlight moves instead of spreading.
                if( temp != null )
                    temp.ResetBackColor();

                mHoverImage = value;

                if( value != null ) {
                    Color color = SystemColors.MenuHighlight;
                    mHoverImage.BackColor = color;
                }
            }
        }

        // ---------------------
        #endregion


        /// <summary>The group's images are offered here: a click on one picks it, the pointer over one highlights it.</summary>
        public void AddImageGroup(NativeInterop.ImageGroup_t aGroup) {
            // Both handlers act only when the sender is an IndexedPictureBox_t.
            aGroup.ImageClick += new EventHandler(HandleImageClick);
            aGroup.ImageHover += new EventHandler(HandleImageHover);
            this.Controls.Add(aGroup);
        }

        #region Event Helpers
        // -----------------

        protected virtual NativeInterop.IndexedPictureBox_t FindImage(int aIndex) {
            NativeInterop.ImageGroup_t imageGroup;
            NativeInterop.IndexedPictureBox_t image;

            // Groups are searched in the order they were added and the first match wins; children
            // that are not groups are skipped.
            foreach( Control component in this.Controls ) {
                imageGroup = component as NativeInterop.ImageGroup_t;

                if( imageGroup != null ) {
                    image = imageGroup.FindImage(aIndex);

                    if( image != null )
                        return image;
                }
            }

            return null;
        }

        protected virtual void OnImageChanged(EventArgs aArgs) {
            if( ImageIndexChangedEvent != null )
                ImageIndexChangedEvent( this, aArgs );
        }

        protected override void OnKeyDown(KeyEventArgs aArgs) {
            Keys keycode = aArgs.KeyCode;

            switch( keycode ) {
                case Keys.Return: {
                    // Commits the hovered picture; if none is hovered, the selection is cleared
                    // and the event still fires.
                    SelectedImage = HoverImage;

                    this.Visible = false;
                }
                break;

                // Closes without changing the selection.
                case Keys.Escape: { this.Visible = false; }
                break;
            }

            base.OnKeyDown(aArgs);
        }

        protected override void OnGotFocus(EventArgs aArgs) {
            base.OnGotFocus(aArgs);

            // Brings the current choice into view whenever the panel takes focus, for example when
            // the drop-down timer selects it.
            if( SelectedImage != null ) this.ScrollControlIntoView(SelectedImage);
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        protected override bool IsInputKey(Keys aKey) {
            // Claiming these keys sends them to OnKeyDown instead of leaving them to dialog
            // navigation; only Return and Escape act there, and the arrows go on to the base.
            switch( aKey ) {
                case Keys.Return:
                case Keys.Escape:
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right: return true;
            }

            return base.IsInputKey(aKey);
        }

        // -----------------
        #endregion


        #region Private Implementation
        // ---------------------

        private void InitializeComponent() {
            this.SuspendLayout();

            this.AutoScroll = true;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Dock = DockStyle.Fill;
            this.FlowDirection = FlowDirection.TopDown;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "ImageChooserPanel_t";
            this.Size = new System.Drawing.Size(229, 289);
            this.TabIndex = 0;
            this.Text = "ImageChooserPanel_t";
            this.VerticalScroll.Enabled = true;
            this.HorizontalScroll.Enabled = false;
            this.WrapContents = false;
            this.ClientSize = new System.Drawing.Size(229, 289);

            this.ResumeLayout(false);
        }

        private void HandleImageHover(object aSender, EventArgs aArgs) {
            NativeInterop.IndexedPictureBox_t picture = aSender as NativeInterop.IndexedPictureBox_t;

            if( picture != null )
                this.HoverImage = picture;
        }

        private void HandleImageClick(object aSender, EventArgs aArgs) {
            NativeInterop.IndexedPictureBox_t picture = aSender as NativeInterop.IndexedPictureBox_t;

            if( picture != null ) {
                // The clicked picture becomes both hovered and selected, then the panel hides to
                // close the drop-down.
                this.HoverImage = picture;
                this.SelectedImage = picture;
                this.Visible = false;
            }
        }

        // ---------------------
        #endregion
    }
}
