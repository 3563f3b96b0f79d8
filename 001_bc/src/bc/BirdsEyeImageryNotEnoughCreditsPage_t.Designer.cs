using System;
using System.Windows.Forms;

namespace bc
{
	internal class BirdsEyeImageryNotEnoughCreditsPage_t : WizardPage_t
	{

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label mCreditsWarning;

		BirdsEyeImageryDownloadDialog_t mParentDialog;
		
		public BirdsEyeImageryNotEnoughCreditsPage_t(BirdsEyeImageryDownloadDialog_t aParentDialog)
		{
			mParentDialog = aParentDialog;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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
			System.Windows.Forms.TableLayoutPanel theMainLayout;
			System.Windows.Forms.PictureBox theWarningImage;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BirdsEyeImageryNotEnoughCreditsPage_t));
			this.mCreditsWarning = new System.Windows.Forms.Label();
            theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel theWarningLayout = new System.Windows.Forms.TableLayoutPanel();
            theWarningImage = new System.Windows.Forms.PictureBox();
            System.Windows.Forms.Label theLaunchBrowserWarning = new System.Windows.Forms.Label();
            theMainLayout.SuspendLayout();
            theWarningLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(theWarningImage)).BeginInit();
            this.SuspendLayout();
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(theWarningLayout, 0, 0);
            theMainLayout.MinimumSize = new System.Drawing.Size(354, 0);
            theMainLayout.Name = "theMainLayout";
            // 
            // theWarningLayout
            // 
            resources.ApplyResources(theWarningLayout, "theWarningLayout");
            theWarningLayout.Controls.Add(this.mCreditsWarning, 1, 0);
            theWarningLayout.Controls.Add(theWarningImage, 0, 0);
            theWarningLayout.Controls.Add(theLaunchBrowserWarning, 1, 1);
            theWarningLayout.MaximumSize = new System.Drawing.Size(300, 0);
            theWarningLayout.Name = "theWarningLayout";
            // 
            // mCreditsWarning
            // 
            resources.ApplyResources(this.mCreditsWarning, "mCreditsWarning");
            this.mCreditsWarning.MaximumSize = new System.Drawing.Size(270, 0);
            this.mCreditsWarning.Name = "mCreditsWarning";
            // 
            // theWarningImage
            // 
            resources.ApplyResources(theWarningImage, "theWarningPictureBox");
            theWarningImage.Name = "theWarningPictureBox";
            theWarningLayout.SetRowSpan(theWarningImage, 2);
            theWarningImage.TabStop = false;
            // 
            // theLaunchBrowserWarning
            // 
            resources.ApplyResources(theLaunchBrowserWarning, "theLaunchBrowserWarning");
            theLaunchBrowserWarning.MaximumSize = new System.Drawing.Size(260, 0);
            theLaunchBrowserWarning.Name = "theLaunchBrowserWarning";
            // 
            // BirdsEyeImageryNotEnoughCreditsPage_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(theMainLayout);
            this.Name = "BirdsEyeImageryNotEnoughCreditsPage_t";
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            theWarningLayout.ResumeLayout(false);
            theWarningLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(theWarningImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing)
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
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }
    }
}
