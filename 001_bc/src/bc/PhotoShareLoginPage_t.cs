/*
 * Collects a user name and a masked password on a wizard page that enables Back, Next and Cancel
 * by override. Back returns the parent dialog to its service-selection page. ShowText reports a
 * message as a timed tooltip attached to the user name box. The intro label spans four layout
 * columns and wraps at 274 pixels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using PhotoShareDialog_t = BaseCamp.PhotoShareDialog_t;

namespace bc
{
    internal partial class PhotoShareLoginPage_t : WizardPage_t
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label mIntroLabel;
        private System.Windows.Forms.TextBox mUsername;
        private System.Windows.Forms.TextBox mPassword;
        private System.Windows.Forms.ToolTip mToolTip;
        private PhotoShareDialog_t mParentDialog;

        public PhotoShareLoginPage_t(PhotoShareDialog_t aParentDialog)
            :
            base()
        {
            // The tooltip is created before InitializeComponent, so it exists whether or not the
            // designer code completes.
            mToolTip = new System.Windows.Forms.ToolTip();
            mParentDialog = aParentDialog;
            // If InitializeComponent throws, the finally disposes the partly built page and the
            // exception still reaches the caller.
            Boolean initialized = false;
            try
            {
                InitializeComponent();
                initialized = true;
            }
            finally
            {
                if ((!initialized))
                {
                    base.Dispose(true);
                }
            }
        }

        public override Boolean EnableBack()
        {
            return true;
        }

        public override Boolean EnableNext()
        {
            return true;
        }

        public override Boolean EnableCancel()
        {
            return true;
        }

        public override void HandleBackClicked(object sender, EventArgs e)
        {
            // Goes straight to ServiceSelectPage; nothing typed into the two boxes is checked or
            // cleared on the way back.
            mParentDialog.ShowPage(mParentDialog.ServiceSelectPage);
        }

        public void ShowText(string aMessage)
        {
            // Anchors the message to mUsername and hides it after 6000 milliseconds, so a second
            // call simply replaces the text shown.
            mToolTip.Show(aMessage, mUsername, 6000);
        }

        private void InitializeComponent()
        {
            System.Drawing.Size introLabelMaximumSize = new System.Drawing.Size(0, 0);
            System.Windows.Forms.TableLayoutPanel theMainLayout;
            System.Windows.Forms.Label theUsername;
            System.Windows.Forms.Label thePassword;
            System.Drawing.Size mainLayoutMinimumSize = new System.Drawing.Size(348, 0);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoShareLoginPage_t));
            mUsername = new System.Windows.Forms.TextBox();
            mPassword = new System.Windows.Forms.TextBox();
            mIntroLabel = new System.Windows.Forms.Label();
            theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            theUsername = new System.Windows.Forms.Label();
            thePassword = new System.Windows.Forms.Label();
            theMainLayout.SuspendLayout();
            SuspendLayout();
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(theUsername, 1, 1);
            theMainLayout.Controls.Add(thePassword, 1, 2);
            theMainLayout.Controls.Add(mUsername, 2, 1);
            theMainLayout.Controls.Add(mPassword, 2, 2);
            theMainLayout.Controls.Add(mIntroLabel, 0, 0);
            theMainLayout.MinimumSize = mainLayoutMinimumSize;
            theMainLayout.Name = "theMainLayout";
            // 
            // theUsername
            // 
            resources.ApplyResources(theUsername, "theUsername");
            theUsername.Name = "theUsername";
            // 
            // thePassword
            // 
            resources.ApplyResources(thePassword, "thePassword");
            thePassword.Name = "thePassword";
            // 
            // mUsername
            // 
            resources.ApplyResources(mUsername, "mUsername");
            mUsername.Name = "mUsername";
            // 
            // mPassword
            // 
            resources.ApplyResources(mPassword, "mPassword");
            mPassword.Name = "mPassword";
            mPassword.UseSystemPasswordChar = true;
            // 
            // mIntroLabel
            // 
            resources.ApplyResources(mIntroLabel, "mIntroLabel");
            theMainLayout.SetColumnSpan(mIntroLabel, 4);
            introLabelMaximumSize = new System.Drawing.Size(274, 0);
            mIntroLabel.MaximumSize = introLabelMaximumSize;
            mIntroLabel.Name = "mIntroLabel";
            // 
            // PhotoShareLoginPage_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(theMainLayout);
            Name = "PhotoShareLoginPage_t";
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary> 
        /// Releases the unmanaged resources used by the Windows Form and optionally releases the managed resources.
        /// </summary>
        private void abit()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(Boolean A_0)
        {
            if (A_0)
            {
                try
                {
                    abit();
                }
                finally
                {
                    // In finally so base disposal runs even when disposing components throws.
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }
    }
}
