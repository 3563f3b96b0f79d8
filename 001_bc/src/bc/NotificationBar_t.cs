/*
 * Shows one notification control at a time in a panel, together with an info text, and hides it
 * again. Display swaps in the new notification and listens to its Closing event, which the panel
 * passes on as its own Closing. Close or disposal detaches the notification.
 */
using System;
using System.Windows.Forms;

namespace bc
{
    partial class NotificationBar_t : TableLayoutPanel
    {
        #region Construction
        
        #endregion

        #region Public Methods
        /// <summary>
        /// Hides the bar and detaches the current notification; after this, DisplayInProgress reads
        /// false.
        /// </summary>
        public void Close()
        {
            mDisplayInProgress = false;
            Visible = false;
            Cleanup();
        }

        public void Display(Notification_t aNotification, string aInfo)
        {
            mDisplayInProgress = true;
            SuspendLayout();
            // Detaches any earlier notification, so it is removed and stops forwarding Closing
            // before the new one is added.
            Cleanup();
            mNotification = aNotification;
            mNotification.Closing += new EventHandler(HandleCloseClick);
            Controls.Add(mNotification, 0, 0);
            Info = aInfo;
            Visible = true;
            // Layout stays suspended until this point, so adding the notification, setting the
            // text and changing visibility lead to a single layout pass.
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        #region Public Properties
        public bool DisplayInProgress
        {
            get
            {
                return mDisplayInProgress;
            }
        }

        public string Info
        {
            set
            {
                mInfoLabel.Text = value;
            }
        }
        #endregion

        #region Private Methods
        private void Cleanup()
        {
            if (mNotification != null)
            {
                mNotification.Closing -= new EventHandler(HandleCloseClick);
                Controls.Remove(mNotification);
            }
        }

        /// <summary>
        /// Raises Closing with this bar as the sender. It does not hide the bar itself, so a
        /// listener must call Close.
        /// </summary>
        private void HandleCloseClick(Object sender, EventArgs e)
        {
            if (Closing != null)
                Closing(this, EventArgs.Empty);
        }
        #endregion

        #region Events
        public event EventHandler Closing;
        #endregion


        /// <summary>
        /// The notification shown is handed back (removed, its Closing handler off).
        /// </summary>
        private void DisposeComponents()
        {
            Cleanup();
        }

        #region Disposal
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }
        #endregion

        private bool mDisplayInProgress;
        private Notification_t mNotification;
        private TableLayoutPanel mControlsLayout;
        private Label mInfoLabel;
        private ImageButton_t mCloseButton;
    }
}
