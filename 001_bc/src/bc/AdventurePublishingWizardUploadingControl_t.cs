/*
 * Wizard page that shows progress while an upload runs. It exposes its label and progress bar so
 * the code doing the work can update them. The bar is set to continuous style with a step of 1, so
 * each PerformStep call moves it one unit.
 */
using System.Windows.Forms;

namespace bc {
	partial class AdventurePublishingWizardUploadingControl_t : WizardControl_t {
        /// <summary>
        /// Must be set before DisplayContent runs, or hiding the Next button throws a
        /// NullReferenceException.
        /// </summary>
        private WizardDialogIntf_t mWizard;
        Adventure_t mAdventure;
		private Label mDescription1;
		private System.ComponentModel.IContainer components = null;
		private ProgressBar mProgressBar;

		public ProgressBar ProgressBar {
			get {
				return mProgressBar;
			}
		}

		public Label ProgressLabel {
			get {
				return mDescription1;
			}
		}

        /// <summary>
        /// Hides Next so the user cannot leave the page while it is shown; nothing shown here makes
        /// the button visible again.
        /// </summary>
        public override void DisplayContent(object aObject) {
            mWizard.NextBtn.Visible        = false;
        }

		public override void ClearContent() {
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdventurePublishingWizardUploadingControl_t));
            System.Windows.Forms.TableLayoutPanel theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mDescription1 = new System.Windows.Forms.Label();
            this.mProgressBar = new System.Windows.Forms.ProgressBar();
            theMainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(this.mDescription1, 0, 0);
            theMainLayout.Controls.Add(this.mProgressBar, 0, 1);
            theMainLayout.Name = "theMainLayout";
            // 
            // mDescription1
            // 
            resources.ApplyResources(this.mDescription1, "mDescription1");
            this.mDescription1.Name = "mDescription1";
            // 
            // mProgressBar
            // 
            resources.ApplyResources(this.mProgressBar, "mProgressBar");
            this.mProgressBar.Name = "mProgressBar";
            this.mProgressBar.Step = 1;
            this.mProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // AdventurePublishingWizardUploadingControl_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(theMainLayout);
            this.Name = "AdventurePublishingWizardUploadingControl_t";
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            this.ResumeLayout(false);

		}

        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    if (components != null) {
                        components.Dispose();
                    }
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
