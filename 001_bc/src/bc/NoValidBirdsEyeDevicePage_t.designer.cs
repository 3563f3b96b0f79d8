using System;
using System.Windows;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace bc
{
	internal partial class NoValidBirdsEyeDevicePage_t : WizardPage_t
	{
		public override System.Boolean EnableCancel() { return true; }

		private System.ComponentModel.Container components;
		private System.Windows.Forms.LinkLabel mLabel;
		private BirdsEyeImageryDownloadDialog_t mParentDialog;

		/// <summary>A page of aParentDialog's BirdsEye imagery wizard.</summary>
		public NoValidBirdsEyeDevicePage_t(BirdsEyeImageryDownloadDialog_t aParentDialog)
		{
			mParentDialog = aParentDialog;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(NoValidBirdsEyeDevicePage_t));
			this.mLabel = new System.Windows.Forms.LinkLabel();
			System.Windows.Forms.TableLayoutPanel tableLayoutPanel1 = new TableLayoutPanel();
			tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
			tableLayoutPanel1.Controls.Add(this.mLabel, 0, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// mLabel
			// 
			resources.ApplyResources(this.mLabel, "mLabel");
			this.mLabel.MaximumSize = new System.Drawing.Size(354, 0);
			this.mLabel.Name = "mLabel";
			this.mLabel.TabStop = true;
			this.mLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HandleLinkClicked);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(tableLayoutPanel1);
			this.Name = "NoValidBirdsEyeDevicePage_t";
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void HandleLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string Location = e.Link.LinkData as string;
			if (!string.IsNullOrEmpty(Location)) Module1.LaunchURL(Location);
		}


		private void InternalDispose()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}

		#region Dispose
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] System.Boolean disposing)
		{
			if (disposing)
			{
				try
				{
					InternalDispose();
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
		#endregion
	}
}
