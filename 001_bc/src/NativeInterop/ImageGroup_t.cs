using System;
using System.Windows.Forms;
using Common;

namespace NativeInterop
{
    internal class ImageGroup_t : FlowLayoutPanel
    {
        /// <summary>
        /// A group of images under its name: the name's label takes a row of its own and the images
        /// flow in rows under it, each with its tip.
        /// </summary>
        public ImageGroup_t(string aName)
        {
            mName = aName;
            mLabel = new Label();
            mLabel.Text = aName;
            // The drop-down's form is never the active one: the tips show all the same.
            mToolTip = new ToolTip();
            mToolTip.ShowAlways = true;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(mLabel);
        }

        /// <summary>The image joins the group; the pointer over it and a press on it reach the group's listeners.</summary>
        public void AddImage(IndexedPictureBox_t aImage, string aTip)
        {
            aImage.MouseEnter += HandleSymbolMouseEnter;
            aImage.MouseDown += HandleSymbolMouseDown;
            mToolTip.SetToolTip(aImage, aTip);
            Controls.Add(aImage);
        }

        #region Dtor
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && mToolTip != null)
                mToolTip.Dispose();
            base.Dispose(disposing);
        }
        #endregion Dtor

        #region Public Methods
        /// <summary>
        /// Scans only direct child controls, skipping any that are not IndexedPictureBox_t. Returns
        /// the first with a matching Index, or null if none matches.
        /// </summary>
        public IndexedPictureBox_t FindImage(int aIndex)
        {
            foreach (Control _control in Controls)
            {

                IndexedPictureBox_t picbox = _control as IndexedPictureBox_t;
                if (picbox != null
                    && picbox.Index == aIndex)
                {
                    return (picbox);
                }
            }//_control
            return (null);
        }//FindImage
        #endregion

        #region Properties
        public string GroupName
        {
            get { return mName; }
        }
        #endregion

        #region Events
        public event EventHandler ImageClick;
        public event EventHandler ImageHover;

        protected void RaiseImageClick(object aSender, EventArgs aArgs)
        {
            EventHandler _handler = ImageClick;
            if (_handler != null)
                _handler(aSender, aArgs);
        }

        protected void RaiseImageHover(object aSender, EventArgs aArgs)
        {
            EventHandler _handler = ImageHover;
            if (_handler != null)
                _handler(aSender, aArgs);
        }
        #endregion

        #region Private Methods
        #region Event Handlers
        #region Windows Generated Private Data and Methods for Internal use
        /// <summary>
        /// The sender is passed on unchanged, so listeners receive the control under the pointer
        /// rather than the group.
        /// </summary>
        public void HandleSymbolMouseEnter(object sender, EventArgs e)
        {
            RaiseImageHover(sender, e);
        }

        public void HandleSymbolMouseDown(object sender, MouseEventArgs e)
        {
            // Only left-button presses raise ImageClick. The MouseEventArgs goes out typed as
            // EventArgs, so handlers can cast back to read position.
            if (e.Button == MouseButtons.Left)
            {
                RaiseImageClick(sender, e);
            }
        }
        #endregion Windows Generated Private Data and Methods for Internal use
        #endregion Event Handlers

        protected override void OnVisibleChanged(EventArgs aArgs)
        {
            base.OnVisibleChanged(aArgs);
            // Recomputed each time the group is shown, so parent resizes made while hidden are
            // picked up.
            if (Visible)
            {
                // Fits the label inside the parent with 2 px to spare and room for a vertical
                // scroll bar. Parent must be set by the time the group becomes visible.
                mLabel.Width = (this.Parent.Width - (2) - SystemInformation.VerticalScrollBarWidth);
            }//Visible
        }//OnVisibleChanged
        #endregion Private Methods

        #region Fields
        private string mName;
        private Label mLabel;
        private ToolTip mToolTip;
        #endregion Fields
    }//ImageGroup_t
}
