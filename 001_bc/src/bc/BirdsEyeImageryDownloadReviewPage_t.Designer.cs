using System;
using System.Windows.Forms;

namespace bc
{
	internal partial class BirdsEyeImageryDownloadReviewPage_t : WizardPage_t
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.PictureBox mLoadingSubscription;
		private System.Windows.Forms.Label mSubscription;
		private System.Windows.Forms.PictureBox mLearnMore;
		private System.Windows.Forms.PictureBox mOKIcon;
		private System.Windows.Forms.PictureBox mLoadingExpiration;
		private System.Windows.Forms.Label mExpirationDate;
		private System.Windows.Forms.TextBox mUsername;
		private System.Windows.Forms.TextBox mPassword;
		private System.Windows.Forms.Label mDevice;
		private System.Windows.Forms.Label mProvider;
		private System.Windows.Forms.Label mArea;
		private System.Windows.Forms.Label mAvailableCredits;
		private System.Windows.Forms.Label mCreditsToBeCharged;
		private System.Windows.Forms.ToolTip mToolTip;
		BirdsEyeImageryDownloadDialog_t mParentDialog;
		
		public BirdsEyeImageryDownloadReviewPage_t(BirdsEyeImageryDownloadDialog_t aParentDialog)
		{
			mToolTip = new ToolTip();
			mParentDialog = aParentDialog;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			mParentDialog.Events().LoginFailed += new MesssageReceived_t(HandleLoginFailed);
		}

		/// <summary>The sign-in was refused: the password is asked again.</summary>
		private void HandleLoginFailed()
		{
			mPassword.Clear();
			mToolTip.Show("The user name or password is not correct.", mPassword, 0, mPassword.Height, 5000);
			mPassword.Focus();
		}

		public override bool EnableBack()
		{
			return true;
		}
		
		public override bool EnableNext()
		{
			return true;
		}
		
		public override bool EnableCancel()
		{
			return true;
		}

		
		public override void HandleBackClicked(object sender, EventArgs e)
		{
			mParentDialog.ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eDownloadEditPage);
		} 
		

		#region Component Designer generated code
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BirdsEyeImageryDownloadReviewPage_t));
            this.mUsername = new System.Windows.Forms.TextBox();
            this.mPassword = new System.Windows.Forms.TextBox();
            this.mCreditsToBeCharged = new System.Windows.Forms.Label();
            this.mAvailableCredits = new System.Windows.Forms.Label();
            this.mProvider = new System.Windows.Forms.Label();
            this.mDevice = new System.Windows.Forms.Label();
            System.Windows.Forms.TableLayoutPanel theLoginLayout;
            System.Windows.Forms.GroupBox theLoginGroupBox;
            System.Windows.Forms.TableLayoutPanel theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel theDeviceLayout;
            System.Windows.Forms.TableLayoutPanel theProviderLayout;
            System.Windows.Forms.GroupBox theDownloadInfoGroupBox;
            System.Windows.Forms.PictureBox theCreditsChargedPictureBox;
            System.Windows.Forms.PictureBox theProviderPictureBox;
            System.Windows.Forms.PictureBox theDevicePicture;
            System.Windows.Forms.PictureBox theAvailableCreditsPictureBox;
            System.Windows.Forms.Label theDeviceLabel;
            System.Windows.Forms.Label theProviderLabel;
            System.Windows.Forms.TableLayoutPanel theInformationLayout;
            System.Windows.Forms.TableLayoutPanel theCreditsAvailableLayout;
            System.Windows.Forms.Label theAvailableCredits;
            System.Windows.Forms.TableLayoutPanel theCreditsChargedLayout;
            System.Windows.Forms.Label theCreditsToBeCharged;
            System.Windows.Forms.Label theIntroLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label theUserNameLabel;
            System.Windows.Forms.Label thePasswordLabel;
            theLoginGroupBox = new System.Windows.Forms.GroupBox();
            theLoginLayout = new System.Windows.Forms.TableLayoutPanel();
            theUserNameLabel = new System.Windows.Forms.Label();
            thePasswordLabel = new System.Windows.Forms.Label();
            theDownloadInfoGroupBox = new System.Windows.Forms.GroupBox();
            theInformationLayout = new System.Windows.Forms.TableLayoutPanel();
            theCreditsChargedLayout = new System.Windows.Forms.TableLayoutPanel();
            theCreditsToBeCharged = new System.Windows.Forms.Label();
            theCreditsAvailableLayout = new System.Windows.Forms.TableLayoutPanel();
            theAvailableCredits = new System.Windows.Forms.Label();
            theProviderLayout = new System.Windows.Forms.TableLayoutPanel();
            theProviderLabel = new System.Windows.Forms.Label();
            theDeviceLayout = new System.Windows.Forms.TableLayoutPanel();
            theDeviceLabel = new System.Windows.Forms.Label();
            theCreditsChargedPictureBox = new System.Windows.Forms.PictureBox();
            theProviderPictureBox = new System.Windows.Forms.PictureBox();
            theDevicePicture = new System.Windows.Forms.PictureBox();
            theAvailableCreditsPictureBox = new System.Windows.Forms.PictureBox();
            theMainLayout.SuspendLayout();
            theLoginGroupBox.SuspendLayout();
            theLoginLayout.SuspendLayout();
            theDownloadInfoGroupBox.SuspendLayout();
            theInformationLayout.SuspendLayout();
            theCreditsChargedLayout.SuspendLayout();
            theCreditsAvailableLayout.SuspendLayout();
            theProviderLayout.SuspendLayout();
            theDeviceLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(theCreditsChargedPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theProviderPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theDevicePicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theAvailableCreditsPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(theIntroLabel, 0, 0);
            theMainLayout.Controls.Add(theLoginGroupBox, 0, 1);
            theMainLayout.Controls.Add(theDownloadInfoGroupBox, 0, 2);
            theMainLayout.Name = "theMainLayout";
            // 
            // theIntroLabel
            // 
            resources.ApplyResources(theIntroLabel, "theIntroLabel");
            theIntroLabel.MaximumSize = new System.Drawing.Size(344, 0);
            theIntroLabel.Name = "theIntroLabel";
            // 
            // theLoginGroupBox
            // 
            resources.ApplyResources(theLoginGroupBox, "theLoginGroupBox");
            theLoginGroupBox.Controls.Add(theLoginLayout);
            theLoginGroupBox.MinimumSize = new System.Drawing.Size(348, 0);
            theLoginGroupBox.Name = "theLoginGroupBox";
            theLoginGroupBox.TabStop = false;
            // 
            // theLoginLayout
            // 
            resources.ApplyResources(theLoginLayout, "theLoginLayout");
            theLoginLayout.Controls.Add(theUserNameLabel, 1, 0);
            theLoginLayout.Controls.Add(thePasswordLabel, 1, 1);
            theLoginLayout.Controls.Add(this.mUsername, 2, 0);
            theLoginLayout.Controls.Add(this.mPassword, 2, 1);
            theLoginLayout.Name = "theLoginLayout";
            // 
            // theUserNameLabel
            // 
            resources.ApplyResources(theUserNameLabel, "theUserNameLabel");
            theUserNameLabel.Name = "theUserNameLabel";
            // 
            // thePasswordLabel
            // 
            resources.ApplyResources(thePasswordLabel, "thePasswordLabel");
            thePasswordLabel.Name = "thePasswordLabel";
            // 
            // mUsername
            // 
            resources.ApplyResources(this.mUsername, "mUsername");
            this.mUsername.Name = "mUsername";
            // 
            // mPassword
            // 
            resources.ApplyResources(this.mPassword, "mPassword");
            this.mPassword.Name = "mPassword";
            this.mPassword.UseSystemPasswordChar = true;
            // 
            // theDownloadInfoGroupBox
            // 
            resources.ApplyResources(theDownloadInfoGroupBox, "theDownloadInfoGroupBox");
            theDownloadInfoGroupBox.Controls.Add(theInformationLayout);
            theDownloadInfoGroupBox.Name = "theDownloadInfoGroupBox";
            theDownloadInfoGroupBox.TabStop = false;
            // 
            // theInformationLayout
            // 
            resources.ApplyResources(theInformationLayout, "theInformationLayout");
            theInformationLayout.Controls.Add(theCreditsChargedLayout, 1, 3);
            theInformationLayout.Controls.Add(theCreditsAvailableLayout, 1, 2);
            theInformationLayout.Controls.Add(theProviderLayout, 1, 1);
            theInformationLayout.Controls.Add(theDeviceLayout, 1, 0);
            theInformationLayout.Controls.Add(theCreditsChargedPictureBox, 0, 3);
            theInformationLayout.Controls.Add(theProviderPictureBox, 0, 1);
            theInformationLayout.Controls.Add(theDevicePicture, 0, 0);
            theInformationLayout.Controls.Add(theAvailableCreditsPictureBox, 0, 2);
            theInformationLayout.Name = "theInformationLayout";
            // 
            // theCreditsChargedLayout
            // 
            resources.ApplyResources(theCreditsChargedLayout, "theCreditsChargedLayout");
            theCreditsChargedLayout.Controls.Add(theCreditsToBeCharged, 0, 0);
            theCreditsChargedLayout.Controls.Add(this.mCreditsToBeCharged, 1, 0);
            theCreditsChargedLayout.Name = "theCreditsChargedLayout";
            // 
            // theCreditsToBeCharged
            // 
            resources.ApplyResources(theCreditsToBeCharged, "theCreditsToBeCharged");
            theCreditsToBeCharged.MaximumSize = new System.Drawing.Size(161, 0);
            theCreditsToBeCharged.Name = "theCreditsToBeCharged";
            // 
            // mCreditsToBeCharged
            // 
            resources.ApplyResources(this.mCreditsToBeCharged, "mCreditsToBeCharged");
            this.mCreditsToBeCharged.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mCreditsToBeCharged.Name = "mCreditsToBeCharged";
            // 
            // theCreditsAvailableLayout
            // 
            resources.ApplyResources(theCreditsAvailableLayout, "theCreditsAvailableLayout");
            theCreditsAvailableLayout.Controls.Add(theAvailableCredits, 0, 0);
            theCreditsAvailableLayout.Controls.Add(this.mAvailableCredits, 1, 0);
            theCreditsAvailableLayout.Name = "theCreditsAvailableLayout";
            // 
            // theAvailableCredits
            // 
            resources.ApplyResources(theAvailableCredits, "theAvailableCredits");
            theAvailableCredits.MaximumSize = new System.Drawing.Size(161, 0);
            theAvailableCredits.Name = "theAvailableCredits";
            // 
            // mAvailableCredits
            // 
            resources.ApplyResources(this.mAvailableCredits, "mAvailableCredits");
            this.mAvailableCredits.Name = "mAvailableCredits";
            // 
            // theProviderLayout
            // 
            resources.ApplyResources(theProviderLayout, "theProviderLayout");
            theProviderLayout.Controls.Add(theProviderLabel, 0, 0);
            theProviderLayout.Controls.Add(this.mProvider, 1, 0);
            theProviderLayout.Name = "theProviderLayout";
            // 
            // theProviderLabel
            // 
            resources.ApplyResources(theProviderLabel, "theProviderLabel");
            theProviderLabel.MaximumSize = new System.Drawing.Size(161, 0);
            theProviderLabel.Name = "theProviderLabel";
            // 
            // mProvider
            // 
            resources.ApplyResources(this.mProvider, "mProvider");
            this.mProvider.Name = "mProvider";
            // 
            // theDeviceLayout
            // 
            resources.ApplyResources(theDeviceLayout, "theDeviceLayout");
            theDeviceLayout.Controls.Add(theDeviceLabel, 0, 0);
            theDeviceLayout.Controls.Add(this.mDevice, 1, 0);
            theDeviceLayout.Name = "theDeviceLayout";
            // 
            // theDeviceLabel
            // 
            resources.ApplyResources(theDeviceLabel, "theDeviceLabel");
            theDeviceLabel.MaximumSize = new System.Drawing.Size(161, 0);
            theDeviceLabel.Name = "theDeviceLabel";
            // 
            // mDevice
            // 
            resources.ApplyResources(this.mDevice, "mDevice");
            this.mDevice.Name = "mDevice";
            // 
            // theCreditsChargedPictureBox
            // 
            resources.ApplyResources(theCreditsChargedPictureBox, "theCreditsChargedPictureBox");
            theCreditsChargedPictureBox.Name = "theCreditsChargedPictureBox";
            theCreditsChargedPictureBox.TabStop = false;
            // 
            // theProviderPictureBox
            // 
            resources.ApplyResources(theProviderPictureBox, "theProviderPictureBox");
            theProviderPictureBox.Name = "theProviderPictureBox";
            theProviderPictureBox.TabStop = false;
            // 
            // theDevicePicture
            // 
            resources.ApplyResources(theDevicePicture, "theDevicePicture");
            theDevicePicture.Name = "theDevicePicture";
            theDevicePicture.TabStop = false;
            // 
            // theAvailableCreditsPictureBox
            // 
            resources.ApplyResources(theAvailableCreditsPictureBox, "theAvailableCreditsPictureBox");
            theAvailableCreditsPictureBox.Name = "theAvailableCreditsPictureBox";
            theAvailableCreditsPictureBox.TabStop = false;
            // 
            // BirdsEyeImageryDownloadReviewPage_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(theMainLayout);
            this.Name = "BirdsEyeImageryDownloadReviewPage_t";
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            theLoginGroupBox.ResumeLayout(false);
            theLoginGroupBox.PerformLayout();
            theLoginLayout.ResumeLayout(false);
            theLoginLayout.PerformLayout();
            theDownloadInfoGroupBox.ResumeLayout(false);
            theDownloadInfoGroupBox.PerformLayout();
            theInformationLayout.ResumeLayout(false);
            theInformationLayout.PerformLayout();
            theCreditsChargedLayout.ResumeLayout(false);
            theCreditsChargedLayout.PerformLayout();
            theCreditsAvailableLayout.ResumeLayout(false);
            theCreditsAvailableLayout.PerformLayout();
            theProviderLayout.ResumeLayout(false);
            theProviderLayout.PerformLayout();
            theDeviceLayout.ResumeLayout(false);
            theDeviceLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(theCreditsChargedPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theProviderPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theDevicePicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theAvailableCreditsPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try
				{
					if (components != null) 
					{
						components.Dispose();
					}
				}
				finally
				{
					base.Dispose( disposing );
				}
			}
			else
			{
				base.Dispose (disposing);
			}
		}
			
	}
}
