/*
 * A modal dialog whose layout, text and image come from resources. Its OK button is both the
 * accept and the cancel button, and links clicked in the read-only rich text box are opened
 * through Module1.StartProcess.
 */
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
namespace bc
{
	internal class SupportedAppDialog_t : BaseAppForm_t
	{
		private System.ComponentModel.Container components;

		private TableLayoutPanel mMainTable;

		private PictureBox mPictureBox;

		private RichTextBox mRichTextBox;

		private Button mOkButton;

		private void DisposeComponents()
		{
			System.ComponentModel.Container container = this.components;
			if (container != null)
			{
				((IDisposable)container).Dispose();
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool A_0)
		{
			// The container is disposed first, and the finally block still runs base disposal if
			// that throws.
			if (A_0)
			{
				try
				{
					this.DisposeComponents();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SupportedAppDialog_t));
			this.mMainTable = new TableLayoutPanel();
			this.mPictureBox = new PictureBox();
			this.mOkButton = new Button();
			this.mRichTextBox = new RichTextBox();
			this.mMainTable.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.mPictureBox).BeginInit();
			base.SuspendLayout();
			resources.ApplyResources(this.mMainTable, "mMainTable");
			this.mMainTable.Controls.Add(this.mPictureBox, 0, 0);
			this.mMainTable.Controls.Add(this.mOkButton, 1, 1);
			this.mMainTable.Controls.Add(this.mRichTextBox, 1, 0);
			this.mMainTable.Name = "mMainTable";
			resources.ApplyResources(this.mPictureBox, "mPictureBox");
			this.mPictureBox.Name = "mPictureBox";
			this.mPictureBox.TabStop = false;
			resources.ApplyResources(this.mOkButton, "mOkButton");
			this.mOkButton.DialogResult = DialogResult.OK;
			this.mOkButton.Name = "mOkButton";
			this.mOkButton.UseVisualStyleBackColor = true;
			this.mRichTextBox.BackColor = Control.DefaultBackColor;
			this.mRichTextBox.BorderStyle = BorderStyle.None;
			this.mRichTextBox.Cursor = Cursors.Arrow;
			resources.ApplyResources(this.mRichTextBox, "mRichTextBox");
			this.mRichTextBox.Name = "mRichTextBox";
			this.mRichTextBox.ReadOnly = true;
			this.mRichTextBox.LinkClicked += new LinkClickedEventHandler(this.HandleLinkClicked);
			base.AcceptButton = this.mOkButton;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.mOkButton;
			this.ControlBox = false;
			base.Controls.Add(this.mMainTable);
			base.Name = "SupportedAppDialog_t";
			this.mMainTable.ResumeLayout(false);
			this.mMainTable.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.mPictureBox).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private void HandleLinkClicked(object sender, LinkClickedEventArgs e)
		{
			// The link text is passed unchanged.
			Module1.StartProcess(e.LinkText);
		}
	}
}
