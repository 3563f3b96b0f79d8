/*
 * Shows a wizard page with a status line above a continuous progress bar. The owning photo-share
 * dialog sets both through UpdateProgress, and Cancel is the only wizard button this page enables
 * by override.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using PhotoShareDialog_t = BaseCamp.PhotoShareDialog_t;

namespace bc
{
    internal partial class PhotoShareCommunicationPage_t : WizardPage_t
    {
        private System.ComponentModel.Container components;
        private System.Windows.Forms.Label mStatusLabel;
        private System.Windows.Forms.ProgressBar mProgressBar;
        private PhotoShareDialog_t mParentDialog;

        public PhotoShareCommunicationPage_t(PhotoShareDialog_t aParentDialog)
            :
            base()
        {
            mParentDialog = aParentDialog;
            // If InitializeComponent throws, initialized stays false, so the finally disposes the
            // half-built page and the exception still propagates to the caller.
            Boolean initialized = false;
            try
            {
                InitializeComponent();
                // Clears any text from the resources so the page stays blank until the first
                // UpdateProgress call.
                mStatusLabel.Text = string.Empty;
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

        public override Boolean EnableCancel()
        {
            return true;
        }

        public void UpdateProgress(string aProgressText, int aProgress)
        {
            mStatusLabel.Text = aProgressText;
            // aProgress must lie within the bar's Minimum to Maximum range or ProgressBar throws
            // ArgumentOutOfRangeException, and by then the label text has already changed.
            mProgressBar.Value = aProgress;
        }

        private void InitializeComponent()
        {
            System.Drawing.Size statusLabelMaximumSize = new System.Drawing.Size(0, 0);
            System.Windows.Forms.TableLayoutPanel theWaitLayout;
            System.Drawing.Size mainLayoutMinimumSize = new System.Drawing.Size(348, 0);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoShareCommunicationPage_t));
            mProgressBar = new System.Windows.Forms.ProgressBar();
            mStatusLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.TableLayoutPanel theMainLayout;
            theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            theWaitLayout = new System.Windows.Forms.TableLayoutPanel();
            theMainLayout.SuspendLayout();
            theWaitLayout.SuspendLayout();
            SuspendLayout();
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(theWaitLayout, 0, 0);
            theMainLayout.MinimumSize = mainLayoutMinimumSize;
            theMainLayout.Name = "theMainLayout";
            // 
            // theWaitLayout
            // 
            resources.ApplyResources(theWaitLayout, "theWaitLayout");
            theWaitLayout.Controls.Add(mProgressBar, 0, 1);
            theWaitLayout.Controls.Add(mStatusLabel, 0, 0);
            theWaitLayout.Name = "theWaitLayout";
            // 
            // mProgressBar
            // 
            resources.ApplyResources(mProgressBar, "mProgressBar");
            mProgressBar.MarqueeAnimationSpeed = 25;
            mProgressBar.Name = "mProgressBar";
            mProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // mStatusLabel
            // 
            resources.ApplyResources(mStatusLabel, "mStatusLabel");
            statusLabelMaximumSize = new System.Drawing.Size(344, 0);
            mStatusLabel.MaximumSize = statusLabelMaximumSize;
            mStatusLabel.Name = "mStatusLabel";
            // 
            // PhotoShareCommunicationPage_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(theMainLayout);
            Name = "PhotoShareCommunicationPage_t";
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            theWaitLayout.ResumeLayout(false);
            theWaitLayout.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary> 
        /// Releases the unmanaged resources used by the Windows Form and optionally releases the managed resources.
        /// </summary>
        private void abip()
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
                    abip();
                }
                finally
                {
                    // Sits in finally so base disposal still runs when disposing components
                    // throws.
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }
    }
}
