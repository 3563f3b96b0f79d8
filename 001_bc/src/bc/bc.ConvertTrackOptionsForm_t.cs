/*
 * Edits the maximum number of points used when a route is built from a track, working on the
 * ApplicationOptions_t held by the user settings. On load, a positive stored value fills the text
 * box with the auto box unchecked, and zero or less ticks the auto box. Ticking the auto box
 * disables the text box. When the form closes with OK, ValidateMaxPoints either stores the value
 * or flags the entry and keeps the form open.
 */
using System;
using System.Windows.Forms;

namespace bc
{
    internal partial class ConvertTrackOptionsForm_t : BaseAppForm_t
    {
        public ConvertTrackOptionsForm_t(Form aOwner) : base(aOwner)
        {
            // Fetched before the controls are built; MaxPoints and ValidateMaxPoints both read and
            // write through this reference.
            mOptions = Module1.GetUserSettings().ApplicationOptions;

            try
            {
                this.InitializeComponent();
            }
            catch
            {
                this.Dispose();
                throw;
            }
        }

        public int MaxPoints
        {
            get
            {
                return mOptions.MaxPointsOnRouteFromTrack;
            }
        }

        private void HandleAutoCheckedChanged(Object aSender, EventArgs aEventArgs)
        {
            Boolean value = !mAutoCheck.Checked;
            mMaxPointsText.Enabled = value;
        }

        private void HandleFormLoad(Object aSender, EventArgs aEventArgs)
        {
            // A stored 250 shows "250" with the auto box unchecked; a stored 0 ticks it, and the
            // CheckedChanged handler then disables the text box.
            if (MaxPoints > 0)
            {
                mMaxPointsText.Text = MaxPoints.ToString();

                mAutoCheck.Checked = false;
            }
            else
            {
                mAutoCheck.Checked = true;
            }
        }

        private void HandleFormClosing(Object aSender, FormClosingEventArgs aEventArgs)
        {
            // Only OK validates; Cancel or the close box closes without storing anything, and
            // setting Cancel keeps the form open to correct the entry.
            if(DialogResult == DialogResult.OK)
            {
                Boolean aValid = ValidateMaxPoints();
                aEventArgs.Cancel = !aValid;
            }
        }

        /// <summary>
        /// Automatic keeps zero; otherwise the box must hold a whole number above zero, which
        /// becomes the stored option. A bad entry is flagged beside the box and stores nothing.
        /// </summary>
        private Boolean ValidateMaxPoints()
        {
            int vMaxPoints = 0;
            // " 12 " trims and parses to 12 and is accepted; "0", "-3" or "abc" fail. With the
            // auto box ticked, TryParse is skipped and 0 is stored, which loads back as automatic.
            if (!mAutoCheck.Checked && (!int.TryParse(mMaxPointsText.Text.Trim(), out vMaxPoints) || vMaxPoints <= 0))
            {
                mError.SetError(mMaxPointsText, Module1.GetResourceManager().GetString("Enter a number greater than zero."));
                return false;
            }
            // An empty message removes any error icon left from an earlier failed try.
            mError.SetError(mMaxPointsText, String.Empty);
            mOptions.MaxPointsOnRouteFromTrack = vMaxPoints;
            return true;
        }

        private System.Windows.Forms.Button mCancel;
        private System.Windows.Forms.Button mOK;
        private System.Windows.Forms.CheckBox mAutoCheck;
        private System.Windows.Forms.ErrorProvider mError;
        private System.Windows.Forms.TextBox mMaxPointsText;

        private ApplicationOptions_t mOptions;
    }
}
