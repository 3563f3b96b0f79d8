/*
 * Preview dialog that draws the current print page on a white panel, scaled from the print
 * properties and centred in the content area. The Next and Previous buttons move the paging
 * manager and repaint the page. Their enabled state follows the two flags passed to the status
 * handler. Print hands the job to the controller and closes the dialog with OK; Cancel closes it
 * through its DialogResult.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NativeInterop;

#endregion

namespace bc
{
	internal partial class PrintPreviewForm_t : BaseAppForm_t
	{
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Button mCancelButton;
		private System.Windows.Forms.Button mPrintButton;
		private System.Windows.Forms.Button mNextPageButton;
		private System.Windows.Forms.Button mPreviousPageButton;
		private Panel mPagePanel;
		private Panel mContentPanel;
		private PrintController_t mController;
		private readonly PagingManagerHandle mPagingManager;
		private PrintProperties_t mPrintProperties;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(PrintPreviewForm_t));
			this.mCancelButton = new System.Windows.Forms.Button();
			this.mPrintButton = new System.Windows.Forms.Button();
			this.mNextPageButton = new System.Windows.Forms.Button();
			this.mPreviousPageButton = new System.Windows.Forms.Button();
			this.mContentPanel = new System.Windows.Forms.Panel();
			this.mPagePanel = new System.Windows.Forms.Panel();
			System.Windows.Forms.TableLayoutPanel theMainPanel;
			theMainPanel = new System.Windows.Forms.TableLayoutPanel();
			System.Windows.Forms.Panel theButtonsPanel;
			theButtonsPanel = new System.Windows.Forms.Panel();
			theMainPanel.SuspendLayout();
			theButtonsPanel.SuspendLayout();
			this.mContentPanel.SuspendLayout();
			this.SuspendLayout();

			resources.ApplyResources(theMainPanel, "theMainPanel");
			theMainPanel.Controls.Add(theButtonsPanel, 0, 3);
			theMainPanel.Controls.Add(this.mContentPanel, 0, 1);
			theMainPanel.Name = "theMainPanel";
			// 
			// theButtonsPanel
			// 
			theButtonsPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			theButtonsPanel.Controls.Add(this.mCancelButton);
			theButtonsPanel.Controls.Add(this.mPrintButton);
			theButtonsPanel.Controls.Add(this.mNextPageButton);
			theButtonsPanel.Controls.Add(this.mPreviousPageButton);
			resources.ApplyResources(theButtonsPanel, "theButtonsPanel");
			theButtonsPanel.Name = "theButtonsPanel";
			// 
			// mCancelButton
			// 
			resources.ApplyResources(this.mCancelButton, "mCancelButton");
			this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancelButton.Name = "mCancelButton";
			this.mCancelButton.UseVisualStyleBackColor = true;
			// 
			// mPrintButton
			// 
			resources.ApplyResources(this.mPrintButton, "mPrintButton");
			this.mPrintButton.Name = "mPrintButton";
			this.mPrintButton.UseVisualStyleBackColor = true;
			this.mPrintButton.Click += new System.EventHandler(this.HandlePrintButtonClick);
			// 
			// mNextPageButton
			// 
			resources.ApplyResources(this.mNextPageButton, "mNextPageButton");
			this.mNextPageButton.Name = "mNextPageButton";
			this.mNextPageButton.UseVisualStyleBackColor = true;
			this.mNextPageButton.Click += new System.EventHandler(this.HandleNextPageButtonClick);
			// 
			// mPreviousPageButton
			// 
			resources.ApplyResources(this.mPreviousPageButton, "mPreviousPageButton");
			this.mPreviousPageButton.Name = "mPreviousPageButton";
			this.mPreviousPageButton.UseVisualStyleBackColor = true;
			this.mPreviousPageButton.Click += new System.EventHandler(this.HandlePreviousPageButtonClick);
			// 
			// mContentPanel
			// 
			resources.ApplyResources(this.mContentPanel, "mContentPanel");
			this.mContentPanel.Controls.Add(this.mPagePanel);
			this.mContentPanel.Name = "mContentPanel";
			this.mContentPanel.Layout += this.HandleContentPanelLayoutChanged;
			// 
			// mPagePanel
			// 
			this.mPagePanel.BackColor = Color.White;
			resources.ApplyResources(this.mPagePanel, "mPagePanel");
			this.mPagePanel.Name = "mPagePanel";
			this.mPagePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.HandlePagePanelPaint);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(theMainPanel);
			this.Name = "PrintPreviewForm_t";
			theMainPanel.ResumeLayout(false);
			theButtonsPanel.ResumeLayout(false);
			this.mContentPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void HandleNextPageButtonClick (object sender, EventArgs e)
		{
			mPagingManager.op_MemberSelection().MoveToPage(PrintPagingSectionIntf_t.Selector_t.eNext);
			// Invalidate forces a repaint so HandlePagePanelPaint draws the newly selected page.
			mPagePanel.Invalidate();
		}

		private void HandlePreviousPageButtonClick (object sender, EventArgs e)
		{
			mPagingManager.op_MemberSelection().MoveToPage(PrintPagingSectionIntf_t.Selector_t.ePrevious);
			mPagePanel.Invalidate();
		}

		private void HandlePrintButtonClick (object sender, EventArgs e)
		{
			mController.Print();
			// Setting DialogResult closes a form shown with ShowDialog and reports OK to the
			// caller.
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void HandleContentPanelLayoutChanged (object sender, LayoutEventArgs e)
		{
			Size contentSize = mContentPanel.ClientSize;
			SizeF scaledSize = mPrintProperties.CalculateScaledPageAreaSize(mContentPanel.ClientSize);

			mPagePanel.SuspendLayout();
			mPagePanel.Height = (int)(float)scaledSize.Height;
			mPagePanel.Width = (int)(float)scaledSize.Width;
			// Centres the page; e.g. content 400x300 and scaled 200x280 give Top (300-280)/2=10
			// and Left (400-200)/2=100.
			mPagePanel.Top = (contentSize.Height - mPagePanel.Height) / 2;
			mPagePanel.Left = (contentSize.Width - mPagePanel.Width) / 2;
			mPagePanel.ResumeLayout();

			// Passing true also repaints child controls, so the resized page panel is drawn again.
			mContentPanel.Invalidate(true);
		}

		private void HandlePagePanelPaint (object sender, PaintEventArgs e)
		{
			Rectangle destinationRect = mPagePanel.ClientRectangle;
			// Drawing into the panel's own client rectangle makes the page fill the scaled area
			// computed on layout.
			mPagingManager.op_MemberSelection().DisplayPage(e.Graphics, destinationRect);
		}

		private void HandleNextPreviousPageStatusChanged (bool aPreviousPagePresent, bool aNextPagePresent)
		{
			mPreviousPageButton.Enabled = aPreviousPagePresent;
			mNextPageButton.Enabled = aNextPagePresent;
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				// Release managed resources.
				try
				{
					ReleaseManagedResources();
				}
				finally
				{
					try
					{
						base.Dispose(true);
					}
					finally
					{
						// The nested finally blocks dispose the paging manager even if either
						// earlier step throws, after the base form has been disposed.
						mPagingManager.Dispose();
					}
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
