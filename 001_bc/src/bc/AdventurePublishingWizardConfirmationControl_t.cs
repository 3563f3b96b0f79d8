/*
 * Wizard page showing one icon beside one description, both filled from the resource file in
 * InitializeComponent. The two sit in an inner table placed in a main table. Because the page
 * holds no state, it has nothing to show or clear per run.
 */
using System.Windows.Forms;

namespace bc {
	partial class AdventurePublishingWizardConfirmationControl_t : WizardControl_t {
		private WizardDialogIntf_t mWizard;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// InitializeComponent caps this table at 400 pixels wide; the height of 0 leaves its
		/// height unlimited.
		/// </summary>
		private TableLayoutPanel mInnerLayout;
        private PictureBox mIcon;
		private  Label mDescription;
		
		/// <summary>
		/// Empty: the icon and the text come from resources.
		/// </summary>
		public override void DisplayContent(object aObject) {
		}

		/// <summary>
		/// Empty, like DisplayContent, since nothing is set per run.
		/// </summary>
		public override void ClearContent() {
		}
		
		#region Component Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdventurePublishingWizardConfirmationControl_t));
            System.Windows.Forms.TableLayoutPanel theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mInnerLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mIcon = new System.Windows.Forms.PictureBox();
            this.mDescription = new System.Windows.Forms.Label();
            theMainLayout.SuspendLayout();
            this.mInnerLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(this.mInnerLayout, 0, 0);
            theMainLayout.Name = "theMainLayout";
            // 
            // mInnerLayout
            // 
            resources.ApplyResources(this.mInnerLayout, "mInnerLayout");
            this.mInnerLayout.Controls.Add(this.mIcon, 0, 0);
            this.mInnerLayout.Controls.Add(this.mDescription, 1, 0);
            this.mInnerLayout.MaximumSize = new System.Drawing.Size(400, 0);
            this.mInnerLayout.Name = "mInnerLayout";
            // 
            // mIcon
            // 
            resources.ApplyResources(this.mIcon, "mIcon");
            this.mIcon.Name = "mIcon";
            this.mIcon.TabStop = false;
            // 
            // mDescription
            // 
            resources.ApplyResources(this.mDescription, "mDescription");
            this.mDescription.Name = "mDescription";
            // 
            // AdventurePublishingWizardConfirmationControl_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(theMainLayout);
            this.Name = "AdventurePublishingWizardConfirmationControl_t";
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            this.mInnerLayout.ResumeLayout(false);
            this.mInnerLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mIcon)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// When disposing is true, base.Dispose runs in finally, so the form is still released if
        /// disposing components throws.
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
