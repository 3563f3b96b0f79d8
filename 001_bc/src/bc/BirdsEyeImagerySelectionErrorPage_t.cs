/*
 * Wizard page with one status label laid out from resources. Next is always visible, is enabled by
 * Module1.pjh, and restarts the parent dialog when clicked; Cancel is always enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	class BirdsEyeImagerySelectionErrorPage_t : WizardPage_t
	{
		private System.ComponentModel.Container components;
        private Label mStatusLabel;

		private BirdsEyeImageryDownloadDialog_t mParentDialog;

        public override bool VisibleNext()
        {
            return true;
        }

        public override bool EnableNext()
        {
            return Module1.pjh();
        }

        public override bool EnableCancel()
        {
            return true;
        }

		public override void HandleNextClicked( object sender, EventArgs e )
		{
            mParentDialog.RestartDialog();
		}

		private void InitializeComponent()
		{
			System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( BirdsEyeImagerySelectionErrorPage_t ) );
			this.mStatusLabel = new System.Windows.Forms.Label();
			tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources( tableLayoutPanel1, "tableLayoutPanel1" );
			tableLayoutPanel1.Controls.Add( this.mStatusLabel, 0, 0 );
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// mStatusLabel
			// 
			resources.ApplyResources( this.mStatusLabel, "mStatusLabel" );
			this.mStatusLabel.MaximumSize = new System.Drawing.Size(344, 0);
			this.mStatusLabel.Name = "mStatusLabel";
			// 
			// BirdsEyeImagerySelectionErrorPage_t
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( tableLayoutPanel1 );
			this.Name = "BirdsEyeImagerySelectionErrorPage_t";
			tableLayoutPanel1.ResumeLayout( false );
			tableLayoutPanel1.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();

		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose( bool disposing )
		{
            // The components container is disposed only on explicit disposal; the finally block
            // keeps base disposal running even if that throws.
            if( disposing )
			{
				try
				{
					if( components != null )
						components.Dispose();
				} finally 
				{
					base.Dispose( disposing );
				}
			}
			else
				base.Dispose( disposing );
		}

	}
}
