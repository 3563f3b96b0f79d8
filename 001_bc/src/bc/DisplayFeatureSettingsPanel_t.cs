/*
 * A settings panel with two buttons: one opens a dialog that edits a native display-feature list,
 * and the other raises ProfileReset. The panel holds that list through a NativeOwner and creates
 * the dialog on the first click. The dialog is then kept and reused, being hidden instead of
 * closed when the user closes it. New lists arrive through ChangeDisplayFeatureSettings and are
 * passed on to an existing dialog, and DisplayFeatureSettingsClosed fires each time the dialog
 * returns.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace bc
{
    internal partial class DisplayFeatureSettingsPanel_t : UserControl
    {
        /// <summary>
        /// Readonly, so each new list is swapped in through Reset instead of replacing the owner;
        /// Dispose releases it last.
        /// </summary>
        private readonly NativeInterop.NativeOwner mDisplayFeatureList;

        private int mCurrentProfileId;

        private Button mDisplayFeatureButton;

        private DisplayOptionDisplayFeatureForm_t mDisplayFeatureForm;

        private Button mResetButton;

        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event DisplayFeatureSettingsPanel_t.DisplayFeatureSettingsHandler_t DisplayFeatureSettingsClosed;
        [SpecialName]
        protected void raise_DisplayFeatureSettingsClosed()
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot leave a null to invoke.
            DisplayFeatureSettingsPanel_t.DisplayFeatureSettingsHandler_t displayFeatureSettingsClosedEvent = this.DisplayFeatureSettingsClosed;
            if (displayFeatureSettingsClosedEvent != null)
            {
                displayFeatureSettingsClosedEvent();
            }
        }

        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event DisplayFeatureSettingsPanel_t.DisplayFeatureSettingsHandler_t ProfileReset;
        [SpecialName]
        protected void raise_ProfileReset()
        {
            DisplayFeatureSettingsPanel_t.DisplayFeatureSettingsHandler_t profileResetEvent = this.ProfileReset;
            if (profileResetEvent != null)
            {
                profileResetEvent();
            }
        }

        public unsafe void ChangeDisplayFeatureSettings(App.Core.NativeVectorPtr* aDisplayFeatureList)
        {
            // Takes the pointer out of the caller's holder and nulls it there, so the caller's
            // holder no longer has it once Reset takes it in.
            Standard.NativeVector* unsafePtr = *(Standard.NativeVector**) aDisplayFeatureList;
            *(Standard.NativeVector**) aDisplayFeatureList = null;
            this.mDisplayFeatureList.Reset(unsafePtr);
            if (this.mDisplayFeatureForm != null)
            {
                // An existing dialog is pointed at the new list; a dialog not yet created gets the
                // list when CreateDisplayFeatureForm runs.
                this.mDisplayFeatureForm.ChangeDisplayFeatures(NativeInterop.NativeOwner.op_PointerDereference(this.mDisplayFeatureList));
            }
        }

        public void ChangeCurrentProfile(int aProfileId)
        {
            this.mCurrentProfileId = aProfileId;
        }

        public unsafe void SaveDisplayFeatureListChanges(Standard.NativeVector* aDisplayFeatureList)
        {
            DisplayOptionDisplayFeatureForm_t mDisplayFeatureForm = this.mDisplayFeatureForm;
            if (mDisplayFeatureForm != null)
            {
                mDisplayFeatureForm.SaveDisplayFeatureListChanges(aDisplayFeatureList);
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(DisplayFeatureSettingsPanel_t));
            this.mDisplayFeatureButton = new Button();
            this.mResetButton = new Button();
            TableLayoutPanel tableLayoutPanel = new TableLayoutPanel();
            GroupBox theDisplayFeatureGroup = new GroupBox();
            Label theDisplayFeatureLabel = new Label();
            GroupBox theResetGroup = new GroupBox();
            Label theResetLabel = new Label();
            TableLayoutPanel theMapDisplayFeaturesLayout = new TableLayoutPanel();
            TableLayoutPanel theResetOptionsLayout = new TableLayoutPanel();
            theDisplayFeatureGroup.SuspendLayout();
            tableLayoutPanel.SuspendLayout();
            theResetGroup.SuspendLayout();
            theMapDisplayFeaturesLayout.SuspendLayout();
            theResetOptionsLayout.SuspendLayout();
            base.SuspendLayout();
            componentResourceManager.ApplyResources(theDisplayFeatureGroup, "theDisplayFeatureGroup");
            theDisplayFeatureGroup.Controls.Add(theMapDisplayFeaturesLayout);
            theDisplayFeatureGroup.Name = "theDisplayFeatureGroup";
            theDisplayFeatureGroup.TabStop = false;
            componentResourceManager.ApplyResources(theDisplayFeatureLabel, "theDisplayFeatureLabel");
            theDisplayFeatureLabel.Name = "theDisplayFeatureLabel";
            componentResourceManager.ApplyResources(this.mDisplayFeatureButton, "mDisplayFeatureButton");
            this.mDisplayFeatureButton.Name = "mDisplayFeatureButton";
            this.mDisplayFeatureButton.UseVisualStyleBackColor = true;
            this.mDisplayFeatureButton.Click += new EventHandler(this.HandleDisplayFeatureClick);
            componentResourceManager.ApplyResources(tableLayoutPanel, "theMainTable");
            tableLayoutPanel.Controls.Add(theDisplayFeatureGroup, 0, 0);
            tableLayoutPanel.Controls.Add(theResetGroup, 0, 1);
            tableLayoutPanel.Name = "theMainTable";
            componentResourceManager.ApplyResources(theResetGroup, "theResetGroup");
            theResetGroup.Controls.Add(theResetOptionsLayout);
            theResetGroup.Name = "theResetGroup";
            theResetGroup.TabStop = false;
            componentResourceManager.ApplyResources(this.mResetButton, "mResetButton");
            this.mResetButton.Name = "mResetButton";
            this.mResetButton.UseVisualStyleBackColor = true;
            this.mResetButton.Click += new EventHandler(this.HandleResetProfileClick);
            componentResourceManager.ApplyResources(theResetLabel, "theResetLabel");
            theResetLabel.Name = "theResetLabel";
            componentResourceManager.ApplyResources(theMapDisplayFeaturesLayout, "theMapDisplayFeaturesLayout");
            theMapDisplayFeaturesLayout.Controls.Add(this.mDisplayFeatureButton, 1, 0);
            theMapDisplayFeaturesLayout.Controls.Add(theDisplayFeatureLabel, 0, 0);
            theMapDisplayFeaturesLayout.Name = "theMapDisplayFeaturesLayout";
            componentResourceManager.ApplyResources(theResetOptionsLayout, "theResetOptionsLayout");
            theResetOptionsLayout.Controls.Add(this.mResetButton, 1, 0);
            theResetOptionsLayout.Controls.Add(theResetLabel, 0, 0);
            theResetOptionsLayout.Name = "theResetOptionsLayout";
            componentResourceManager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(tableLayoutPanel);
            base.Name = "DisplayFeatureSettingsPanel_t";
            theDisplayFeatureGroup.ResumeLayout(false);
            theDisplayFeatureGroup.PerformLayout();
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            theResetGroup.ResumeLayout(false);
            theResetGroup.PerformLayout();
            theMapDisplayFeaturesLayout.ResumeLayout(false);
            theMapDisplayFeaturesLayout.PerformLayout();
            theResetOptionsLayout.ResumeLayout(false);
            theResetOptionsLayout.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private unsafe void CreateDisplayFeatureForm()
        {
            if (this.mDisplayFeatureForm == null)
            {
                this.mDisplayFeatureForm = new DisplayOptionDisplayFeatureForm_t(base.ParentForm, NativeInterop.NativeOwner.op_PointerDereference(this.mDisplayFeatureList));
                // Subscribing once here lets the closing handler turn user closes into hides for
                // the whole life of the dialog.
                this.mDisplayFeatureForm.FormClosing += new FormClosingEventHandler(this.HandleDisplayFeatureSettingsFormClosing);
            }
        }

        private void HandleDisplayFeatureClick(object sender, EventArgs e)
        {
            if (this.mDisplayFeatureForm == null)
            {
                this.CreateDisplayFeatureForm();
            }
            // ShowDialog blocks until the dialog is hidden or closed, so the closed event is
            // raised only after the user is done.
            this.mDisplayFeatureForm.ShowDialog();
            this.raise_DisplayFeatureSettingsClosed();
        }

        private void HandleDisplayFeatureSettingsFormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user is cancelled and turned into a hide; closes for other
            // reasons, such as application shutdown, go through. Hiding a modal dialog ends its
            // ShowDialog call.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                this.mDisplayFeatureForm.Visible = false;
                e.Cancel = true;
            }
        }

        private void HandleResetProfileClick(object sender, EventArgs e)
        {
            this.raise_ProfileReset();
        }

        /// <summary>
        /// The kept form is really closed here: its handler that only hides it is taken off first.
        /// </summary>
        private void DisposeManaged()
        {
            if (this.mDisplayFeatureForm != null)
            {
                this.mDisplayFeatureForm.FormClosing -= new FormClosingEventHandler(this.HandleDisplayFeatureSettingsFormClosing);
                this.mDisplayFeatureForm.Dispose();
                this.mDisplayFeatureForm = null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                try
                {
                    this.DisposeManaged();
                }
                finally
                {
                    // Nested finally blocks make the base cleanup and then the list owner's
                    // disposal run even if an earlier step throws.
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        ((IDisposable) this.mDisplayFeatureList).Dispose();
                    }
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        public delegate void DisplayFeatureSettingsHandler_t();
    }
}
