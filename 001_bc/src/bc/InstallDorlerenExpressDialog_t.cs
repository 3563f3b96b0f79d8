/*
 * Lays out a fixed-size dialog from resources: a title, a picture and two bulleted instruction
 * lines sit above an Install button wired to HandleInstallClick and an OK button that closes with
 * DialogResult.OK and also answers Enter. The designer container is released only on explicit
 * disposal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	partial class InstallDorlerenExpressDialog_t : BaseAppForm_t
	{
		private Container components;
		private Label mTitle;
		private Label mInstructionsLabel1;
		private Label mInstructionsLabel2;
		private Button mInstallButton;
		private Button mOKButton;

		private void DisposeComponents()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}

		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstallDorlerenExpressDialog_t));
			this.mOKButton = new System.Windows.Forms.Button();
			this.mInstallButton = new System.Windows.Forms.Button();
			this.mTitle = new System.Windows.Forms.Label();
			this.mInstructionsLabel2 = new System.Windows.Forms.Label();
			this.mInstructionsLabel1 = new System.Windows.Forms.Label();
			System.Windows.Forms.TableLayoutPanel theTableLayoutPanel;
			System.Windows.Forms.Panel theTopPanel;
			System.Windows.Forms.TableLayoutPanel theButtonLayoutPanel;
			System.Windows.Forms.TableLayoutPanel theTopLayoutPanel;
			System.Windows.Forms.PictureBox thePictureBox;
			System.Windows.Forms.TableLayoutPanel theInstructionsLayout;
			System.Windows.Forms.Label theFirstBullet;
			System.Windows.Forms.Label theSecondBullet;
			theTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			theButtonLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			theTopPanel = new System.Windows.Forms.Panel();
			theTopLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			thePictureBox = new System.Windows.Forms.PictureBox();
			theInstructionsLayout = new System.Windows.Forms.TableLayoutPanel();
			theFirstBullet = new System.Windows.Forms.Label();
			theSecondBullet = new System.Windows.Forms.Label();
			theTableLayoutPanel.SuspendLayout();
			theButtonLayoutPanel.SuspendLayout();
			theTopPanel.SuspendLayout();
			theTopLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(thePictureBox)).BeginInit();
			theInstructionsLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// theTableLayoutPanel
			// 
			resources.ApplyResources(theTableLayoutPanel, "theTableLayoutPanel");
			theTableLayoutPanel.Controls.Add(theButtonLayoutPanel, 0, 1);
			theTableLayoutPanel.Controls.Add(theTopPanel, 0, 0);
			theTableLayoutPanel.Name = "theTableLayoutPanel";
			// 
			// theButtonLayoutPanel
			// 
			resources.ApplyResources(theButtonLayoutPanel, "theButtonLayoutPanel");
			theButtonLayoutPanel.Controls.Add(this.mOKButton, 1, 0);
			theButtonLayoutPanel.Controls.Add(this.mInstallButton, 0, 0);
			theButtonLayoutPanel.Name = "theButtonLayoutPanel";
			// 
			// mOKButton
			// 
			resources.ApplyResources(this.mOKButton, "mOKButton");
			this.mOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mOKButton.Name = "mOKButton";
			this.mOKButton.UseVisualStyleBackColor = true;
			// 
			// mInstallButton
			// 
			resources.ApplyResources(this.mInstallButton, "mInstallButton");
			this.mInstallButton.Name = "mInstallButton";
			this.mInstallButton.UseVisualStyleBackColor = true;
			this.mInstallButton.Click += new System.EventHandler(this.HandleInstallClick);
			// 
			// theTopPanel
			// 
			resources.ApplyResources(theTopPanel, "theTopPanel");
			theTopPanel.BackColor = System.Drawing.SystemColors.Window;
			theTopPanel.Controls.Add(theTopLayoutPanel);
			theTopPanel.Name = "theTopPanel";
			// 
			// theTopLayoutPanel
			// 
			resources.ApplyResources(theTopLayoutPanel, "theTopLayoutPanel");
			theTopLayoutPanel.Controls.Add(this.mTitle, 1, 0);
			theTopLayoutPanel.Controls.Add(thePictureBox, 0, 1);
			theTopLayoutPanel.Controls.Add(theInstructionsLayout, 1, 1);
			theTopLayoutPanel.Name = "theTopLayoutPanel";
			// 
			// mTitle
			// 
			resources.ApplyResources(this.mTitle, "mTitle");
			this.mTitle.Name = "mTitle";
			// 
			// thePictureBox
			// 
			resources.ApplyResources(thePictureBox, "thePictureBox");
			thePictureBox.Name = "thePictureBox";
			thePictureBox.TabStop = false;
			// 
			// theInstructionsLayout
			// 
			resources.ApplyResources(theInstructionsLayout, "theInstructionsLayout");
			theInstructionsLayout.Controls.Add(this.mInstructionsLabel2, 1, 1);
			theInstructionsLayout.Controls.Add(this.mInstructionsLabel1, 1, 0);
			theInstructionsLayout.Controls.Add(theFirstBullet, 0, 0);
			theInstructionsLayout.Controls.Add(theSecondBullet, 0, 1);
			theInstructionsLayout.Name = "theInstructionsLayout";
			// 
			// mInstructionsLabel2
			// 
			resources.ApplyResources(this.mInstructionsLabel2, "mInstructionsLabel2");
			this.mInstructionsLabel2.Name = "mInstructionsLabel2";
			// 
			// mInstructionsLabel1
			// 
			resources.ApplyResources(this.mInstructionsLabel1, "mInstructionsLabel1");
			this.mInstructionsLabel1.Name = "mInstructionsLabel1";
			// 
			// theFirstBullet
			// 
			resources.ApplyResources(theFirstBullet, "theFirstBullet");
			theFirstBullet.Name = "theFirstBullet";
			// 
			// theSecondBullet
			// 
			resources.ApplyResources(theSecondBullet, "theSecondBullet");
			theSecondBullet.Name = "theSecondBullet";
			// 
			// InstallDorlerenExpressDialog_t
			// 
			this.AcceptButton = this.mOKButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(theTableLayoutPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "InstallDorlerenExpressDialog_t";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			theTableLayoutPanel.ResumeLayout(false);
			theTableLayoutPanel.PerformLayout();
			theButtonLayoutPanel.ResumeLayout(false);
			theButtonLayoutPanel.PerformLayout();
			theTopPanel.ResumeLayout(false);
			theTopPanel.PerformLayout();
			theTopLayoutPanel.ResumeLayout(false);
			theTopLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(thePictureBox)).EndInit();
			theInstructionsLayout.ResumeLayout(false);
			theInstructionsLayout.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					DisposeComponents();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
	}
}
