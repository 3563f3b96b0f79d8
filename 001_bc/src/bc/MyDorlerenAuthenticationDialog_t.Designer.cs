using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc {
    internal partial class MyDorlerenAuthenticationDialog_t : BaseAppForm_t {
        private System.ComponentModel.Container components;
        private unsafe gcs.LoginGuiControllerCallbackIntf_t* mClient;

        private TextBox mPassword;
        private Button mOkButton;
        private Button mCancel;
        private TextBox mUsername;
        private Label mUsernameLabel;
        private Label mPasswordLabel;
        private Label mAuthenticationTitleLabel;
        private LinkLabel mCreateMyDorlerenAccount;
        private CheckBox mRememberMeCheckBox;
        private PictureBox mActiveCaptainLogo;
        private ToolTip mToolTip;

        public void CloseWindow() {
            Cursor = Cursors.Default;
            DialogResult = DialogResult.OK;
            Close();
            return;
        }

        public unsafe void SetTitle( std.hc* aTitle ) {
            Text = Module1.NativeToManaged( aTitle );
            return;
        }

        public unsafe void SetEnterLoginText( std.hc* aEnterLoginText ) {
            mAuthenticationTitleLabel.Text = Module1.NativeToManaged( aEnterLoginText );
            return;
        }

        public unsafe void SetUsernameLabel( std.hc* aUsernameLabel ) {
            mUsernameLabel.Text = Module1.NativeToManaged( aUsernameLabel );
            return;
        }

        public unsafe void SetCreateAccountText( std.hc* aCreateAccountText ) {
            mCreateMyDorlerenAccount.Text = Module1.NativeToManaged( aCreateAccountText );
            return;
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyDorlerenAuthenticationDialog_t));

            TableLayoutPanel theMainLayout = new TableLayoutPanel();
            this.mPassword = new System.Windows.Forms.TextBox();
            FlowLayoutPanel theButtonLayout = new FlowLayoutPanel();
            this.mOkButton = new System.Windows.Forms.Button();
            this.mCancel = new System.Windows.Forms.Button();
            this.mUsernameLabel = new System.Windows.Forms.Label();
            this.mUsername = new System.Windows.Forms.TextBox();
            this.mPasswordLabel = new System.Windows.Forms.Label();
            this.mCreateMyDorlerenAccount = new System.Windows.Forms.LinkLabel();
            this.mRememberMeCheckBox = new System.Windows.Forms.CheckBox();
            this.mAuthenticationTitleLabel = new System.Windows.Forms.Label();
            this.mActiveCaptainLogo = new System.Windows.Forms.PictureBox();
            theMainLayout.SuspendLayout();
            theButtonLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mActiveCaptainLogo)).BeginInit();
            this.SuspendLayout();
            //
            //theMainLayout
            //
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(this.mPassword, 1, 2);
            theMainLayout.Controls.Add(theButtonLayout, 1, 3);
            theMainLayout.Controls.Add(this.mUsernameLabel, 0, 1);
            theMainLayout.Controls.Add(this.mUsername, 1, 1);
            theMainLayout.Controls.Add(this.mPasswordLabel, 0, 2);
            theMainLayout.Controls.Add(this.mCreateMyDorlerenAccount, 0, 4);
            theMainLayout.Controls.Add(this.mRememberMeCheckBox, 0, 5);
            theMainLayout.Controls.Add(this.mActiveCaptainLogo, 1, 0);
            theMainLayout.Name = "theMainLayout";
            //
            //mPassword
            //
            resources.ApplyResources(this.mPassword, "mPassword");
            this.mPassword.Name = "mPassword";
            this.mPassword.UseSystemPasswordChar = true;
            this.mPassword.TextChanged += new System.EventHandler(this.HandleTextChanged);
            //
            //theButtonLayout
            //
            resources.ApplyResources(theButtonLayout, "theButtonLayout");
            theButtonLayout.Controls.Add(this.mOkButton);
            theButtonLayout.Controls.Add(this.mCancel);
            theButtonLayout.Name = "theButtonLayout";
            //
            //mOkButton
            //
            resources.ApplyResources(this.mOkButton, "mOkButton");
            this.mOkButton.Name = "mOkButton";
            this.mOkButton.UseVisualStyleBackColor = true;
            this.mOkButton.Click += new System.EventHandler(this.HandleOkClicked);
            //
            //mCancel
            //
            resources.ApplyResources(this.mCancel, "mCancel");
            this.mCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancel.Name = "mCancel";
            this.mCancel.UseVisualStyleBackColor = true;
            //
            //mUsernameLabel
            //
            resources.ApplyResources(this.mUsernameLabel, "mUsernameLabel");
            this.mUsernameLabel.Name = "mUsernameLabel";
            //
            //mUsername
            //
            resources.ApplyResources(this.mUsername, "mUsername");
            this.mUsername.Name = "mUsername";
            this.mUsername.TextChanged += new System.EventHandler(this.HandleTextChanged);
            //
            //mPasswordLabel
            //
            resources.ApplyResources(this.mPasswordLabel, "mPasswordLabel");
            this.mPasswordLabel.Name = "mPasswordLabel";
            //
            //mCreateMyDorlerenAccount
            //
            resources.ApplyResources(this.mCreateMyDorlerenAccount, "mCreateMyDorlerenAccount");
            theMainLayout.SetColumnSpan(this.mCreateMyDorlerenAccount, 2);
            this.mCreateMyDorlerenAccount.Name = "mCreateMyDorlerenAccount";
            this.mCreateMyDorlerenAccount.TabStop = true;
            this.mCreateMyDorlerenAccount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HandleLinkClicked);
            //
            //mRememberMeCheckBox
            //
            resources.ApplyResources(this.mRememberMeCheckBox, "mRememberMeCheckBox");
            theMainLayout.SetColumnSpan(this.mRememberMeCheckBox, 2);
            this.mRememberMeCheckBox.Name = "mRememberMeCheckBox";
            this.mRememberMeCheckBox.UseVisualStyleBackColor = true;
            //
            //mAuthenticationTitleLabel
            //
            resources.ApplyResources(this.mAuthenticationTitleLabel, "mAuthenticationTitleLabel");
            this.mAuthenticationTitleLabel.Name = "mAuthenticationTitleLabel";
            //
            //mActiveCaptainLogo
            //
            resources.ApplyResources(this.mActiveCaptainLogo, "mActiveCaptainLogo");
            this.mActiveCaptainLogo.Name = "mActiveCaptainLogo";
            this.mActiveCaptainLogo.TabStop = false;
            //
            //MyDorlerenAuthenticationDialog_t
            //
            this.AcceptButton = this.mOkButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCancel;
            this.Controls.Add(this.mAuthenticationTitleLabel);
            this.Controls.Add(theMainLayout);
            this.Name = "MyDorlerenAuthenticationDialog_t";
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            theButtonLayout.ResumeLayout(false);
            theButtonLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mActiveCaptainLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void HandleTextChanged(object sender, EventArgs e) {
            mOkButton.Enabled = !string.IsNullOrEmpty(mUsername.Text) && !string.IsNullOrEmpty(mPassword.Text);
            return;
        }

        /// <summary>
        /// Hands the login to the sign-in controller; it closes the window (CloseWindow) once the
        /// login is taken.
        /// </summary>
        private unsafe void HandleOkClicked(object sender, EventArgs e) {
            Cursor = Cursors.WaitCursor;
            Module1.SubmitLogin(mClient, mUsername.Text, mPassword.Text, mRememberMeCheckBox.Checked);
        }

        private void HandleLinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            string location = e.Link.LinkData as string;
            if (!string.IsNullOrEmpty(location)) {
                Module1.LaunchURL(location);
            }
        }

        private void abyv() {
            if (components != null) {
                components.Dispose();
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing) {
            if (aDisposing) {
                try {
                    abyv();
                } finally {
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
            return;
        }
    }
}
