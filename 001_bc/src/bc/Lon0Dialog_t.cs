/*
 * Edits a longitude origin in degrees, with west negative. Loading shows Lon0 as a hemisphere
 * letter followed by four decimals. Closing with OK parses the text back through ValidateLon0 and
 * keeps the dialog open while the text is invalid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace bc
{
    partial class Lon0Dialog_t : BaseAppForm_t
    {
        private IContainer components;
        private Button mCancel;
        private Button mOK;
        private ErrorProvider mLonError;
        private TextBox mLonOriginText;
        /// <summary>
        /// Degrees east are positive and degrees west negative; Lon0 exposes the value read-only.
        /// </summary>
        private double mLon0;
        private ToolTip mToolTip;
        private bool mModified;

        public double Lon0
        {
            get
            {
                return mLon0;
            }
        }

        public bool Modified
        {
            get
            {
                return mModified;
            }
        }

        private void DisposeComponents()
        {
            if (components != null)
                components.Dispose();
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    DisposeComponents();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }

            base.Dispose(false);
        }

        /// <summary>
        /// Texts, sizes and positions come from resources. The Load and FormClosing handlers are
        /// hooked here, so they only fire once this has run.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            TableLayoutPanel theTableLayoutPanel1 = new TableLayoutPanel();
            TableLayoutPanel theTableLayoutPanel2 = new TableLayoutPanel();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Lon0Dialog_t));
            mOK = new Button();
            mCancel = new Button();
            Label theLonOriginLabel = new Label();
            Label theLonDegreesLabel = new Label();
            mLonOriginText = new TextBox();
            mLonError = new ErrorProvider(components);
            mToolTip = new ToolTip(components);
            theTableLayoutPanel1.SuspendLayout();
            theTableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)mLonError).BeginInit();
            SuspendLayout();
            
            componentResourceManager.ApplyResources(theLonOriginLabel, "theLonOriginLabel");
            theLonOriginLabel.Name = "theLonOriginLabel";
            
            componentResourceManager.ApplyResources(theTableLayoutPanel1, "theTableLayoutPanel1");
            theTableLayoutPanel1.Controls.Add(theTableLayoutPanel2, 0, 4);
            theTableLayoutPanel1.Controls.Add(theLonOriginLabel, 0, 0);
            theTableLayoutPanel1.Controls.Add(theLonDegreesLabel, 2, 0);
            theTableLayoutPanel1.Controls.Add(mLonOriginText, 1, 0);
            theTableLayoutPanel1.Name = "theTableLayoutPanel1";

            componentResourceManager.ApplyResources(theLonDegreesLabel, "theLonDegreesLabel");
            theLonDegreesLabel.Name = "theLonDegreesLabel";
            
            componentResourceManager.ApplyResources(theTableLayoutPanel2, "theTableLayoutPanel2");
            theTableLayoutPanel1.SetColumnSpan(theTableLayoutPanel2, 3);
            theTableLayoutPanel2.Controls.Add(mOK, 0, 0);
            theTableLayoutPanel2.Controls.Add(mCancel, 1, 0);
            theTableLayoutPanel2.Name = "theTableLayoutPanel2";
            
            componentResourceManager.ApplyResources(mOK, "mOK");
            mOK.DialogResult = DialogResult.OK;
            mOK.Name = "mOK";
            mOK.UseVisualStyleBackColor = true;
            
            componentResourceManager.ApplyResources(mCancel, "mCancel");
            mCancel.DialogResult = DialogResult.Cancel;
            mCancel.Name = "mCancel";
            mCancel.UseVisualStyleBackColor = true;
            
            componentResourceManager.ApplyResources(mLonOriginText, "mLonOriginText");
            mLonOriginText.Name = "mLonOriginText";
            mToolTip.SetToolTip(mLonOriginText, componentResourceManager.GetString("mLonOriginText.ToolTip"));
            mLonError.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            mLonError.ContainerControl = this;
            
            AcceptButton = mOK;
            componentResourceManager.ApplyResources(this, "$this");
            
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = mCancel;
            Controls.Add(theTableLayoutPanel1);
            Name = "Lon0Dialog_t";
            
            SizeGripStyle = SizeGripStyle.Hide;
            Load += new EventHandler(HandleFormLoad);
            FormClosing += new FormClosingEventHandler(HandleFormClosing);
            theTableLayoutPanel1.ResumeLayout(false);
            theTableLayoutPanel1.PerformLayout();
            theTableLayoutPanel2.ResumeLayout(false);
            ((ISupportInitialize)mLonError).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private void HandleFormLoad(object aSender, EventArgs aEventArgs)
        {
            double theLon0 = mLon0;
            string theText;
            // For example, -75.5 is shown as "W75.5000", and 0 as "E0.0000".
            if (theLon0 < 0.0)
            {
                theText = string.Format("W{0:0.0000}", -theLon0);
            }
            else
            {
                theText = string.Format("E{0:0.0000}", theLon0);
            }
            mLonOriginText.Text = theText;
        }

        /// <summary>
        /// Reads the origin as shown ("W" or "E" before the degrees, or signed degrees, west
        /// negative) into Lon0; anything else, or more than 180 degrees, is refused and leaves
        /// Lon0 unchanged.
        /// </summary>
        private bool ValidateLon0()
        {
            // Trimming and upper-casing let "w 75.5" pass: the W sets the sign to -1, the rest
            // trims to 75.5, and Lon0 becomes -75.5.
            string theText = mLonOriginText.Text.Trim().ToUpperInvariant();
            double theSign = 1.0;
            if (theText.StartsWith("W"))
            {
                theSign = -1.0;
                theText = theText.Substring(1);
            }
            else if (theText.StartsWith("E"))
            {
                theText = theText.Substring(1);
            }
            double theLon0;
            // Exactly 180 is accepted, while 180.0001 is refused.
            if (!double.TryParse(theText.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out theLon0) || Math.Abs(theLon0) > 180.0)
            {
                // Focusing and selecting the text lets the user retype the value at once.
                mLonOriginText.Focus();
                mLonOriginText.SelectAll();
                return false;
            }
            mLon0 = theSign * theLon0;
            return true;
        }

        private void HandleFormClosing(object aSender, FormClosingEventArgs aEventArgs)
        {
            // Only closing with OK is checked; Cancel closes without parsing.
            if (DialogResult == DialogResult.OK)
            {
                bool theCancel = !ValidateLon0();
                // Setting Cancel to true keeps the dialog open after a refused value.
                aEventArgs.Cancel = theCancel;
            }
        }
    }
}
