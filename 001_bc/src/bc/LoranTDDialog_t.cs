/*
 * Edits the native Loran TD record behind mLoranTD. Loading fills the chain list from Module1 and
 * shows the record's chain, stations and offsets. Changing the chain refills both station boxes,
 * and changing a station resets its offset to "0.0"; both mark the dialog modified. Closing with
 * OK validates both offsets and writes the chain, station types and offsets back into the record.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using geo;
using NativeInterop;

namespace bc
{
    partial class LoranTDDialog_t : BaseAppForm_t
    {
        /// <summary>
        /// Handle to the native record that is read on load and written on OK; it is disposed last
        /// in Dispose.
        /// </summary>
        private readonly LoranTDHandle mLoranTD;
        private IContainer components;
        private Button mCancel;
        private Button mOK;
        private ComboBox mChainCombo;
        private ComboBox mStation1Combo;
        private ComboBox mStation2Combo;
        private ErrorProvider mOffset1Error;
        private ErrorProvider mOffset2Error;
        private TextBox mOffset1Text;
        private TextBox mOffset2Text;
        /// <summary>
        /// The last successfully parsed offsets; ValidateOffset updates them only on success.
        /// </summary>
        private double mOffsetOne;
        private double mOffsetTwo;
        private ToolTip mToolTip;
        /// <summary>
        /// Cleared at the end of loading, and set by the chain and station change handlers.
        /// </summary>
        private bool mModified;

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
            // Order: components, the base form, then mLoranTD. Each step sits in a finally, so the
            // native handle is disposed even if an earlier step throws.
            if (aDisposing)
            {
                try
                {
                    DisposeComponents();
                    return;
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        mLoranTD.Dispose();
                    }
                }
            }

            base.Dispose(false);
        }

        private void InitializeComponent()
        {
            components = new Container();
            TableLayoutPanel theTableLayoutPanel1 = new TableLayoutPanel();
            TableLayoutPanel theTableLayoutPanel2 = new TableLayoutPanel();
            Label label1 = new Label();
            Label label2 = new Label();
            Label label3 = new Label();
            Label label4 = new Label();
            mCancel = new Button();
            mOK = new Button();
            Label label5 = new Label();
            mOffset2Text = new TextBox();
            mChainCombo = new ComboBox();
            mOffset1Text = new TextBox();
            mStation2Combo = new ComboBox();
            mStation1Combo = new ComboBox();
            mOffset1Error = new ErrorProvider(components);
            mOffset2Error = new ErrorProvider(components);
            mToolTip = new ToolTip(components);
            TableLayoutPanel theTableLayoutPanel3 = new TableLayoutPanel();
            theTableLayoutPanel1.SuspendLayout();
            theTableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)mOffset1Error).BeginInit();
            ((ISupportInitialize)mOffset2Error).BeginInit();
            theTableLayoutPanel3.SuspendLayout();
            SuspendLayout();
            
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(LoranTDDialog_t));
            componentResourceManager.ApplyResources(label1, "label1");
            label1.Name = "label1";
            
            componentResourceManager.ApplyResources(label2, "label2");
            label2.Name = "label2";
            
            componentResourceManager.ApplyResources(label3, "label3");
            label3.Name = "label3";
            
            componentResourceManager.ApplyResources(label4, "label4");
            label4.Name = "label4";
            
            componentResourceManager.ApplyResources(label5, "label5");
            label5.Name = "label5";
            
            componentResourceManager.ApplyResources(theTableLayoutPanel1, "theTableLayoutPanel1");
            theTableLayoutPanel1.Controls.Add(theTableLayoutPanel3, 0, 0);
            theTableLayoutPanel1.Controls.Add(theTableLayoutPanel2, 0, 4);
            theTableLayoutPanel1.Controls.Add(mOffset2Text, 4, 3);
            theTableLayoutPanel1.Controls.Add(label5, 3, 3);
            theTableLayoutPanel1.Controls.Add(mOffset1Text, 4, 2);
            theTableLayoutPanel1.Controls.Add(label2, 0, 2);
            theTableLayoutPanel1.Controls.Add(mStation2Combo, 1, 3);
            theTableLayoutPanel1.Controls.Add(label4, 3, 2);
            theTableLayoutPanel1.Controls.Add(mStation1Combo, 1, 2);
            theTableLayoutPanel1.Controls.Add(label3, 0, 3);
            theTableLayoutPanel1.Name = "theTableLayoutPanel1";
            
            componentResourceManager.ApplyResources(theTableLayoutPanel2, "theTableLayoutPanel2");
            theTableLayoutPanel1.SetColumnSpan(theTableLayoutPanel2, 5);
            theTableLayoutPanel2.Controls.Add(mCancel, 1, 0);
            theTableLayoutPanel2.Controls.Add(mOK, 0, 0);
            theTableLayoutPanel2.Name = "theTableLayoutPanel2";
            
            componentResourceManager.ApplyResources(mCancel, "mCancel");
            mCancel.DialogResult = DialogResult.Cancel;
            mCancel.Name = "mCancel";
            mCancel.UseVisualStyleBackColor = true;
            
            componentResourceManager.ApplyResources(mOK, "mOK");
            mOK.DialogResult = DialogResult.OK;
            mOK.Name = "mOK";
            mOK.UseVisualStyleBackColor = true;
            
            componentResourceManager.ApplyResources(mOffset2Text, "mOffset2Text");
            mOffset2Text.Name = "mOffset2Text";
            mToolTip.SetToolTip(mOffset2Text, componentResourceManager.GetString("mOffset2Text.ToolTip"));
            
            componentResourceManager.ApplyResources(mChainCombo, "mChainCombo");
            mChainCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            mChainCombo.FormattingEnabled = true;
            mChainCombo.Name = "mChainCombo";
            mToolTip.SetToolTip(mChainCombo, componentResourceManager.GetString("mChainCombo.ToolTip"));
            mChainCombo.SelectedIndexChanged += new EventHandler(HandleChainChanged);
            
            componentResourceManager.ApplyResources(mOffset1Text, "mOffset1Text");
            mOffset1Text.Name = "mOffset1Text";
            mToolTip.SetToolTip(mOffset1Text, componentResourceManager.GetString("mOffset1Text.ToolTip"));
            
            componentResourceManager.ApplyResources(mStation2Combo, "mStation2Combo");
            mStation2Combo.DropDownStyle = ComboBoxStyle.DropDownList;
            mStation2Combo.FormattingEnabled = true;
            mStation2Combo.Name = "mStation2Combo";
            mToolTip.SetToolTip(mStation2Combo, componentResourceManager.GetString("mStation2Combo.ToolTip"));
            mStation2Combo.SelectedIndexChanged += new EventHandler(HandleStation2Changed);
            
            componentResourceManager.ApplyResources(mStation1Combo, "mStation1Combo");
            mStation1Combo.DropDownStyle = ComboBoxStyle.DropDownList;
            mStation1Combo.FormattingEnabled = true;
            mStation1Combo.Name = "mStation1Combo";
            mToolTip.SetToolTip(mStation1Combo, componentResourceManager.GetString("mStation1Combo.ToolTip"));
            mStation1Combo.SelectedIndexChanged += new EventHandler(HandleStation1Changed);
            mOffset1Error.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            mOffset1Error.ContainerControl = this;
            mOffset2Error.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            mOffset2Error.ContainerControl = this;
            
            componentResourceManager.ApplyResources(theTableLayoutPanel3, "theTableLayoutPanel3");
            theTableLayoutPanel1.SetColumnSpan(theTableLayoutPanel3, 5);
            theTableLayoutPanel3.Controls.Add(label1, 0, 0);
            theTableLayoutPanel3.Controls.Add(mChainCombo, 1, 0);
            theTableLayoutPanel3.Name = "theTableLayoutPanel3";
            AcceptButton = mOK;
            componentResourceManager.ApplyResources(this, "$this");
            
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = mCancel;
            Controls.Add(theTableLayoutPanel1);
            Name = "LoranTDDialog_t";
            
            Load += new EventHandler(HandleFormLoad);
            FormClosing += new FormClosingEventHandler(HandleFormClosing);
            theTableLayoutPanel1.ResumeLayout(false);
            theTableLayoutPanel1.PerformLayout();
            theTableLayoutPanel2.ResumeLayout(false);
            theTableLayoutPanel2.PerformLayout();
            ((ISupportInitialize)mOffset1Error).EndInit();
            ((ISupportInitialize)mOffset2Error).EndInit();
            theTableLayoutPanel3.ResumeLayout(false);
            theTableLayoutPanel3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private unsafe void HandleFormClosing(object aSender, FormClosingEventArgs aEventArgs)
        {
            if (DialogResult == DialogResult.OK)
            {
                bool theStation1Valid = ValidateStation1Offset();
                // The non-short-circuit & runs both validations, so each bad box gets its own
                // error mark.
                bool theAllValid = ValidateStation2Offset() & theStation1Valid;
                aEventArgs.Cancel = (theAllValid == false);
                NamedChainItem theChain = (NamedChainItem)mChainCombo.SelectedItem;
                NamedStationItem theStation1 = (NamedStationItem)mStation1Combo.SelectedItem;
                NamedStationItem theStation2 = (NamedStationItem)mStation2Combo.SelectedItem;
                LoranStationType_t theStation2Type = theStation2.Second;
                LoranStationType_t theStation1Type = theStation1.Second;
                LoranChainType_t theChainType = theChain.Second;
                // The values go back in the same layout HandleFormLoad reads them from.
                geo.LoranTD_t* theLoranTD = mLoranTD.op_MemberSelection();
                double theOffsetOne = mOffsetOne;
                double theOffsetTwo = mOffsetTwo;
                *(int*)((byte*)theLoranTD + 4) = (int)theChainType;
                *(int*)((byte*)theLoranTD + 8) = (int)theStation1Type;
                *(int*)((byte*)theLoranTD + 12) = (int)theStation2Type;
                *(double*)((byte*)theLoranTD + 16) = theOffsetOne;
                *(double*)((byte*)theLoranTD + 24) = theOffsetTwo;
            }
        }

        /// <summary>
        /// Fills the chains and shows the Loran TD being edited: its chain (int at 4), stations (8,
        /// 12) and offsets (doubles at 16, 24). Showing it is not a change.
        /// </summary>
        private unsafe void HandleFormLoad(object aSender, EventArgs aEventArgs)
        {
            // When this is null, only the chain list is filled and the first chain is chosen.
            geo.LoranTD_t* theLoranTD = mLoranTD.op_MemberSelection();
            mChainCombo.BeginUpdate();
            mChainCombo.Items.Clear();
            foreach (NamedChainItem theChain in Module1.GetLoranChains())
            {
                mChainCombo.Items.Add(theChain);
                // SelectedIndexChanged still fires inside BeginUpdate, so selecting a chain here
                // runs HandleChainChanged. That refills the stations and resets both offsets to
                // "0.0".
                if (theLoranTD != null && (int)theChain.Second == *(int*)((byte*)theLoranTD + 4))
                {
                    mChainCombo.SelectedItem = theChain;
                }
            }
            mChainCombo.EndUpdate();
            // If no chain matched the record, the first chain is picked, which also fills the
            // station boxes.
            if (mChainCombo.SelectedIndex < 0 && mChainCombo.Items.Count > 0)
            {
                mChainCombo.SelectedIndex = 0;
            }
            if (theLoranTD != null)
            {
                // Stations and offsets are set after the chain because the chain and station
                // handlers overwrite both. The offsets go last, since any station change resets
                // its text to "0.0".
                SelectStation(mStation1Combo, *(int*)((byte*)theLoranTD + 8));
                SelectStation(mStation2Combo, *(int*)((byte*)theLoranTD + 12));
                // The "0.0##" format gives 12.5 → "12.5", 0 → "0.0" and 1234.56789 → "1234.568".
                mOffset1Text.Text = (*(double*)((byte*)theLoranTD + 16)).ToString("0.0##");
                mOffset2Text.Text = (*(double*)((byte*)theLoranTD + 24)).ToString("0.0##");
            }
            // Reset last, because the handlers fired above all set it to true.
            mModified = false;
        }

        /// <summary>
        /// Selects the first item whose station type equals aStation; if none matches, the current
        /// selection is left as it is.
        /// </summary>
        private static void SelectStation(ComboBox aCombo, int aStation)
        {
            foreach (NamedStationItem theStation in aCombo.Items)
            {
                if ((int)theStation.Second == aStation)
                {
                    aCombo.SelectedItem = theStation;
                    return;
                }
            }
        }

        /// <summary>
        /// A new chain lists its secondary stations in both station boxes, the first two chosen.
        /// </summary>
        private void HandleChainChanged(object aSender, EventArgs aEventArgs)
        {
            // The as cast yields null when nothing is selected, and then both boxes are just
            // cleared.
            NamedChainItem theChain = mChainCombo.SelectedItem as NamedChainItem;
            mStation1Combo.Items.Clear();
            mStation2Combo.Items.Clear();
            if (theChain != null)
            {
                foreach (NamedStationItem theStation in Module1.GetLoranStations(theChain.Second))
                {
                    mStation1Combo.Items.Add(theStation);
                    // Each box gets its own item object with the same name and type.
                    mStation2Combo.Items.Add(new NamedStationItem(theStation.Name, theStation.Second));
                }
            }
            if (mStation1Combo.Items.Count > 0)
            {
                mStation1Combo.SelectedIndex = 0;
            }
            // A second entry must exist for station 2; with only one station, station 2 stays
            // unselected.
            if (mStation2Combo.Items.Count > 1)
            {
                mStation2Combo.SelectedIndex = 1;
            }
            mModified = true;
        }

        private bool ValidateStation1Offset()
        {
            return ValidateOffset(mOffset1Text, mOffset1Error, ref mOffsetOne);
        }

        private bool ValidateStation2Offset()
        {
            return ValidateOffset(mOffset2Text, mOffset2Error, ref mOffsetTwo);
        }

        /// <summary>
        /// An offset is a number in microseconds; anything else is flagged beside its box and
        /// keeps the previous value.
        /// </summary>
        private static bool ValidateOffset(TextBox aText, ErrorProvider aError, ref double aOffset)
        {
            double theOffset;
            // Parsed with the current culture and NumberStyles.Float, so a sign, an exponent and
            // surrounding spaces are accepted.
            if (!double.TryParse(aText.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out theOffset))
            {
                aError.SetError(aText, "Enter a number");
                return false;
            }
            // An empty message clears a mark left by an earlier failed check.
            aError.SetError(aText, string.Empty);
            aOffset = theOffset;
            return true;
        }

        private void HandleStation1Changed(object aSender, EventArgs aEventArgs)
        {
            // Choosing another station resets its offset text to "0.0".
            mOffset1Text.Text = "0.0";
            mModified = true;
        }

        private void HandleStation2Changed(object aSender, EventArgs aEventArgs)
        {
            mOffset2Text.Text = "0.0";
            mModified = true;
        }
    }
}
