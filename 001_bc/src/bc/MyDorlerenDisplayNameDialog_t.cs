/*
 * Dialog that asks for a display name and submits it to the sign-in controller. The OK button is
 * enabled only while the text box holds text. Clicking OK shows a wait cursor and hands the name
 * over, and the dialog stays open until CloseWindow is called, which restores the cursor and
 * closes with an OK result. Cancel closes through the form's CancelButton.
 */
namespace bc {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.Runtime.CompilerServices;

    internal partial class MyDorlerenDisplayNameDialog_t : bc.BaseAppForm_t {
        private Container components = null;
        private Label mDisplayNameTitleLabel;
        private Label mDisplayNameLabel;
        private TextBox mDisplayNameTextBox;
        private Button mOkButton;
        private Button mCancelButton;
        private ToolTip mToolTip;
        private unsafe gcs.LoginGuiControllerCallbackIntf_t* mClient;

        /// <summary>
        /// Called once the name is taken; resetting the cursor first undoes the wait cursor set
        /// when OK was clicked.
        /// </summary>
        public void CloseWindow() {
            Cursor = Cursors.Default;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        private void InitializeComponent() {
            System.Windows.Forms.TableLayoutPanel theMainLayout;
            System.Windows.Forms.FlowLayoutPanel theButtonLayout;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyDorlerenDisplayNameDialog_t));
            this.mOkButton = new System.Windows.Forms.Button();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mDisplayNameTitleLabel = new System.Windows.Forms.Label();
            this.mDisplayNameLabel = new System.Windows.Forms.Label();
            this.mDisplayNameTextBox = new System.Windows.Forms.TextBox();
            theButtonLayout = new System.Windows.Forms.FlowLayoutPanel();
            theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            theButtonLayout.SuspendLayout();
            theMainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theButtonLayout
            // 
            resources.ApplyResources(theButtonLayout, "theButtonLayout");
            theButtonLayout.Controls.Add(this.mOkButton);
            theButtonLayout.Controls.Add(this.mCancelButton);
            theButtonLayout.Name = "theButtonLayout";
            // 
            // mOkButton
            // 
            resources.ApplyResources(this.mOkButton, "mOkButton");
            this.mOkButton.Name = "mOkButton";
            this.mOkButton.UseVisualStyleBackColor = true;
            this.mOkButton.Click += new System.EventHandler(this.HandleOkClicked);
            // 
            // mCancelButton
            // 
            resources.ApplyResources(this.mCancelButton, "mCancelButton");
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.UseVisualStyleBackColor = true;
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(theButtonLayout, 0, 3);
            theMainLayout.Controls.Add(this.mDisplayNameTitleLabel, 0, 0);
            theMainLayout.Controls.Add(this.mDisplayNameLabel, 0, 1);
            theMainLayout.Controls.Add(this.mDisplayNameTextBox, 0, 2);
            theMainLayout.Name = "theMainLayout";
            // 
            // mDisplayNameTitleLabel
            // 
            resources.ApplyResources(this.mDisplayNameTitleLabel, "mDisplayNameTitleLabel");
            this.mDisplayNameTitleLabel.MaximumSize = new System.Drawing.Size(300, 0);
            this.mDisplayNameTitleLabel.Name = "mDisplayNameTitleLabel";
            // 
            // mDisplayNameLabel
            // 
            resources.ApplyResources(this.mDisplayNameLabel, "mDisplayNameLabel");
            this.mDisplayNameLabel.Name = "mDisplayNameLabel";
            // 
            // mDisplayNameTextBox
            // 
            resources.ApplyResources(this.mDisplayNameTextBox, "mDisplayNameTextBox");
            this.mDisplayNameTextBox.Name = "mDisplayNameTextBox";
            this.mDisplayNameTextBox.TextChanged += new System.EventHandler(this.HandleTextChanged);
            // 
            // MyDorlerenDisplayNameDialog_t
            // 
            this.AcceptButton = this.mOkButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCancelButton;
            this.Controls.Add(theMainLayout);
            this.Name = "MyDorlerenDisplayNameDialog_t";
            theButtonLayout.ResumeLayout(false);
            theButtonLayout.PerformLayout();
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private void HandleTextChanged(object sender, EventArgs e) {
            // The check runs on every edit, so clearing the box disables OK at once and typing one
            // character enables it again.
            mOkButton.Enabled = !string.IsNullOrEmpty(mDisplayNameTextBox.Text);
        }

        /// <summary>
        /// Hands the display name to the sign-in controller, which closes the window once it is
        /// taken.
        /// </summary>
        private unsafe void HandleOkClicked(object sender, EventArgs e) {
            Cursor = Cursors.WaitCursor;
            Module1.SubmitDisplayName(mClient, mDisplayNameTextBox.Text);
        }

        private void _Dispose() {
            if (components != null) {
                components.Dispose();
            }
        }

        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool aIsDisposing) {
            if(aIsDisposing) {
                try {
                    _Dispose();
                }
                finally { 
                    base.Dispose(true);
                }
            }
            else {
                base.Dispose(false);
            }
        }
    }
}
