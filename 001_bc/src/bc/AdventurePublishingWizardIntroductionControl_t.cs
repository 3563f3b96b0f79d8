/*
 * Wizard page of fixed notice labels whose text and layout all come from resources. Two of its
 * labels are exposed through read-only properties so other code can change the custom map warning
 * text and its title. Display and clear do nothing; the page only shows what it was built with.
 */
using System.Windows.Forms;

namespace bc {
	partial class AdventurePublishingWizardIntroductionControl_t : WizardControl_t {
		private WizardDialogIntf_t mWizard;
		private System.ComponentModel.IContainer components = null;
		private Label mPublishWarnLabel;
		private Label mConvertRoute;
		private Label mResamplePhotos;
		private Label mResampleTrack;
		private Label mCustomMapsWarnings;
		private Label mCustomMapsWarningsLabel;
        private Label mNoBirdsEye;
		
		#region Component Designer generated code
		/// <summary>
		/// Returns the label holding the warning text, not its heading; the heading is
		/// CustomMapsWarningsLabelTitle.
		/// </summary>
		public virtual Label CustomMapWarningsLabel {
			get {
				return mCustomMapsWarnings;
			}
		}

		/// <summary>
		/// Returns the heading label that goes with CustomMapWarningsLabel.
		/// </summary>
		public virtual Label CustomMapsWarningsLabelTitle {
			get {
				return mCustomMapsWarningsLabel;
			}
		}

		public override void DisplayContent (object aObject) {
        }

		public override void ClearContent() {
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdventurePublishingWizardIntroductionControl_t));
            System.Windows.Forms.TableLayoutPanel theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mResampleTrack = new System.Windows.Forms.Label();
            this.mConvertRoute = new System.Windows.Forms.Label();
            this.mNoBirdsEye = new System.Windows.Forms.Label();
            this.mResamplePhotos = new System.Windows.Forms.Label();
            this.mPublishWarnLabel = new System.Windows.Forms.Label();
            this.mCustomMapsWarnings = new System.Windows.Forms.Label();
            this.mCustomMapsWarningsLabel = new System.Windows.Forms.Label();
            theMainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(this.mCustomMapsWarningsLabel, 0, 6);
            theMainLayout.Controls.Add(this.mCustomMapsWarnings, 0, 6);
            theMainLayout.Controls.Add(this.mResampleTrack, 0, 1);
            theMainLayout.Controls.Add(this.mConvertRoute, 0, 2);
            theMainLayout.Controls.Add(this.mNoBirdsEye, 0, 3);
            theMainLayout.Controls.Add(this.mResamplePhotos, 0, 4);
            theMainLayout.Controls.Add(this.mPublishWarnLabel, 0, 0);
            theMainLayout.Name = "theMainLayout";
            // 
            // mResampleTrack
            // 
            resources.ApplyResources(this.mResampleTrack, "mResampleTrack");
            this.mResampleTrack.Name = "mResampleTrack";
            // 
            // mConvertRoute
            // 
            resources.ApplyResources(this.mConvertRoute, "mConvertRoute");
            this.mConvertRoute.Name = "mConvertRoute";
            // 
            // mNoBirdsEye
            // 
            resources.ApplyResources(this.mNoBirdsEye, "mNoBirdsEye");
            this.mNoBirdsEye.Name = "mNoBirdsEye";
            // 
            // mResamplePhotos
            // 
            resources.ApplyResources(this.mResamplePhotos, "mResamplePhotos");
            this.mResamplePhotos.Name = "mResamplePhotos";
            // 
            // mPublishWarnLabel
            // 
            resources.ApplyResources(this.mPublishWarnLabel, "mPublishWarnLabel");
            this.mPublishWarnLabel.Name = "mPublishWarnLabel";
            // 
            // mCustomMapsWarnings
            // 
            resources.ApplyResources(this.mCustomMapsWarnings, "mCustomMapsWarnings");
            this.mCustomMapsWarnings.Name = "mCustomMapsWarnings";
            // 
            // mCustomMapsWarningsLabel
            // 
            resources.ApplyResources(this.mCustomMapsWarningsLabel, "mCustomMapsWarningsLabel");
            this.mCustomMapsWarningsLabel.Name = "mCustomMapsWarningsLabel";
            // 
            // AdventurePublishingWizardIntroductionControl_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(theMainLayout);
            this.Name = "AdventurePublishingWizardIntroductionControl_t";
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Components are disposed first; base.Dispose still runs if that throws.
        /// </summary>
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

		#endregion
	}
}
