namespace bc
{
	partial class PrintSetupForm_t
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		private System.Windows.Forms.ToolStrip mToolStrip;
		private System.Windows.Forms.ToolStripButton mPageSetupButton;
		private System.Windows.Forms.ToolStripButton mDetailsSetupButton;
		private System.Windows.Forms.ToolStripButton mFitToScreenButton;
		private System.Windows.Forms.ToolStripButton mActualSizeButton;
		private System.Windows.Forms.ToolStripButton mZoomInButton;
		private System.Windows.Forms.ToolStripButton mZoomOutButton;
		private System.Windows.Forms.Panel mButtonsPanel;
		private System.Windows.Forms.Button mPrintButton;
		private System.Windows.Forms.Button mPrintPreviewButton;
		private System.Windows.Forms.Button mCancelButton;
		private System.Windows.Forms.Panel mMapImagePanel;
		private System.Windows.Forms.PictureBox mMapImage;
		private System.Windows.Forms.PictureBox mFullImageMinimap;
		private System.Windows.Forms.Panel mFullImageMinimapPanel;
		private System.Windows.Forms.Panel mMinimapPanel;
		private System.Windows.Forms.Button mMinimapZoomOutButton;
		private System.Windows.Forms.PictureBox mMinimapPictureBox;
		private System.Windows.Forms.Button mMinimapZoomInButton;
		private System.Windows.Forms.ToolStripButton mPageLayout;
		private System.Windows.Forms.ToolStripLabel mCurrentPrinterName;
		private System.Windows.Forms.ToolStripButton mPrinterSetupButton;
		private System.Windows.Forms.ToolStripSeparator theToolStripSeparator4;
		private System.Windows.Forms.ImageList mImageList;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				try {
					this.ReleaseManagedResources();
				}
				finally {
					base.Dispose(disposing);
				}
			}
			else {
				base.Dispose(disposing);
			}
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(bc.PrintSetupForm_t));
			this.theToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.mButtonsPanel = new System.Windows.Forms.Panel();
			this.mPrintButton = new System.Windows.Forms.Button();
			this.mCancelButton = new System.Windows.Forms.Button();
			this.mPrintPreviewButton = new System.Windows.Forms.Button();
			this.mMapImage = new System.Windows.Forms.PictureBox();
			this.mToolStrip = new System.Windows.Forms.ToolStrip();
			this.mFitToScreenButton = new System.Windows.Forms.ToolStripButton();
			this.mActualSizeButton = new System.Windows.Forms.ToolStripButton();
			this.mZoomInButton = new System.Windows.Forms.ToolStripButton();
			this.mZoomOutButton = new System.Windows.Forms.ToolStripButton();
			this.mPageSetupButton = new System.Windows.Forms.ToolStripButton();
			this.mPrinterSetupButton = new System.Windows.Forms.ToolStripButton();
			this.mCurrentPrinterName = new System.Windows.Forms.ToolStripLabel();
			this.mMapImagePanel = new System.Windows.Forms.Panel();
			this.mMinimapPanel = new System.Windows.Forms.Panel();
			this.mMinimapZoomInButton = new System.Windows.Forms.Button();
			this.mImageList = new System.Windows.Forms.ImageList(this.components);
			this.mMinimapZoomOutButton = new System.Windows.Forms.Button();
			this.mMinimapPictureBox = new System.Windows.Forms.PictureBox();
			this.mFullImageMinimapPanel = new System.Windows.Forms.Panel();
			this.mFullImageMinimap = new System.Windows.Forms.PictureBox();
			System.Windows.Forms.ToolStripItem[] toolstripitemArray = new System.Windows.Forms.ToolStripItem[10];
			System.Windows.Forms.ToolStripSeparator theToolStripSeparator3;
			System.Windows.Forms.ToolStripSeparator theToolStripSeparator1;
			theToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			theToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mButtonsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mMapImage)).BeginInit();
			this.mToolStrip.SuspendLayout();
			this.mMapImagePanel.SuspendLayout();
			this.mMinimapPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mMinimapPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mFullImageMinimap)).BeginInit();
			this.SuspendLayout();
			// 
			// theToolStripSeparator1
			// 
			theToolStripSeparator1.Name = "theToolStripSeparator1";
			resources.ApplyResources(theToolStripSeparator1, "theToolStripSeparator1");
			// 
			// theToolStripSeparator3
			// 
			theToolStripSeparator3.Name = "theToolStripSeparator3";
			resources.ApplyResources(theToolStripSeparator3, "theToolStripSeparator3");
			// 
			// theToolStripSeparator4
			// 
			this.theToolStripSeparator4.Name = "theToolStripSeparator4";
			resources.ApplyResources(this.theToolStripSeparator4, "theToolStripSeparator4");
			// 
			// mButtonsPanel
			// 
			this.mButtonsPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.mButtonsPanel.Controls.Add(this.mPrintButton);
			this.mButtonsPanel.Controls.Add(this.mCancelButton);
			this.mButtonsPanel.Controls.Add(this.mPrintPreviewButton);
			resources.ApplyResources(this.mButtonsPanel, "mButtonsPanel");
			this.mButtonsPanel.Name = "mButtonsPanel";
			// 
			// mPrintButton
			// 
			resources.ApplyResources(this.mPrintButton, "mPrintButton");
			this.mPrintButton.Name = "mPrintButton";
			this.mPrintButton.UseVisualStyleBackColor = true;
			this.mPrintButton.Click += new System.EventHandler(this.HandlePrintButtonClick);
			// 
			// mCancelButton
			// 
			resources.ApplyResources(this.mCancelButton, "mCancelButton");
			this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancelButton.Name = "mCancelButton";
			this.mCancelButton.UseVisualStyleBackColor = true;
			// 
			// mPrintPreviewButton
			// 
			resources.ApplyResources(this.mPrintPreviewButton, "mPrintPreviewButton");
			this.mPrintPreviewButton.Name = "mPrintPreviewButton";
			this.mPrintPreviewButton.UseVisualStyleBackColor = true;
			this.mPrintPreviewButton.Click += new System.EventHandler(this.HandlePrintPreviewButtonClick);
			// 
			// mMapImage
			// 
			this.mMapImage.BackColor = System.Drawing.SystemColors.Control;
			this.mMapImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.mMapImage, "mMapImage");
			this.mMapImage.Name = "mMapImage";
			this.mMapImage.TabStop = false;
			this.mMapImage.Paint += new System.Windows.Forms.PaintEventHandler(this.HandleMapPaint);
			// 
			// mToolStrip
			// 
			this.mToolStrip.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.mToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			toolstripitemArray[0] = this.mFitToScreenButton;
			toolstripitemArray[1] = this.mActualSizeButton;
			toolstripitemArray[2] = theToolStripSeparator3;
			toolstripitemArray[3] = this.mZoomInButton;
			toolstripitemArray[4] = this.mZoomOutButton;
			toolstripitemArray[5] = theToolStripSeparator1;
			toolstripitemArray[6] = this.mPageSetupButton;
			toolstripitemArray[7] = this.theToolStripSeparator4;
			toolstripitemArray[8] = this.mPrinterSetupButton;
			toolstripitemArray[9] = this.mCurrentPrinterName;
			this.mToolStrip.Items.AddRange(toolstripitemArray);
			resources.ApplyResources(this.mToolStrip, "mToolStrip");
			this.mToolStrip.Name = "mToolStrip";
			// 
			// mFitToScreenButton
			// 
			this.mFitToScreenButton.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.mFitToScreenButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			resources.ApplyResources(this.mFitToScreenButton, "mFitToScreenButton");
			this.mFitToScreenButton.Name = "mFitToScreenButton";
			this.mFitToScreenButton.Click += new System.EventHandler(this.HandleFitToScreenButtonClick);
			// 
			// mActualSizeButton
			// 
			this.mActualSizeButton.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.mActualSizeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			resources.ApplyResources(this.mActualSizeButton, "mActualSizeButton");
			this.mActualSizeButton.Name = "mActualSizeButton";
			this.mActualSizeButton.Click += new System.EventHandler(this.HandleActualSizeButtonClick);
			// 
			// mZoomInButton
			// 
			this.mZoomInButton.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.mZoomInButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			resources.ApplyResources(this.mZoomInButton, "mZoomInButton");
			this.mZoomInButton.Name = "mZoomInButton";
			this.mZoomInButton.Click += new System.EventHandler(this.HandleMainMapZoomIn);
			// 
			// mZoomOutButton
			// 
			this.mZoomOutButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			resources.ApplyResources(this.mZoomOutButton, "mZoomOutButton");
			this.mZoomOutButton.Name = "mZoomOutButton";
			this.mZoomOutButton.Click += new System.EventHandler(this.HandleMainMapZoomOut);
			// 
			// mPageSetupButton
			// 
			this.mPageSetupButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			resources.ApplyResources(this.mPageSetupButton, "mPageSetupButton");
			this.mPageSetupButton.Name = "mPageSetupButton";
			this.mPageSetupButton.Click += new System.EventHandler(this.HandlePageSetupButtonClick);
			// 
			// mPrinterSetupButton
			// 
			this.mPrinterSetupButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			resources.ApplyResources(this.mPrinterSetupButton, "mPrinterSetupButton");
			this.mPrinterSetupButton.Name = "mPrinterSetupButton";
			this.mPrinterSetupButton.Click += new System.EventHandler(this.HandlePrinterSetupButtonClick);
			// 
			// mCurrentPrinterName
			// 
			this.mCurrentPrinterName.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.mCurrentPrinterName.ForeColor = System.Drawing.Color.RoyalBlue;
			this.mCurrentPrinterName.Name = "mCurrentPrinterName";
			resources.ApplyResources(this.mCurrentPrinterName, "mCurrentPrinterName");
			// 
			// mMapImagePanel
			// 
			this.mMapImagePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.mMapImagePanel.Controls.Add(this.mMinimapPanel);
			this.mMapImagePanel.Controls.Add(this.mFullImageMinimapPanel);
			this.mMapImagePanel.Controls.Add(this.mFullImageMinimap);
			this.mMapImagePanel.Controls.Add(this.mMapImage);
			resources.ApplyResources(this.mMapImagePanel, "mMapImagePanel");
			this.mMapImagePanel.Name = "mMapImagePanel";
			this.mMapImagePanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.HandleMapImagePanelLayoutChanged);
			// 
			// mMinimapPanel
			// 
			this.mMinimapPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.mMinimapPanel.Controls.Add(this.mMinimapZoomInButton);
			this.mMinimapPanel.Controls.Add(this.mMinimapZoomOutButton);
			this.mMinimapPanel.Controls.Add(this.mMinimapPictureBox);
			resources.ApplyResources(this.mMinimapPanel, "mMinimapPanel");
			this.mMinimapPanel.Name = "mMinimapPanel";
			// 
			// mMinimapZoomInButton
			// 
			resources.ApplyResources(this.mMinimapZoomInButton, "mMinimapZoomInButton");
			this.mMinimapZoomInButton.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.mMinimapZoomInButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
			this.mMinimapZoomInButton.ImageList = this.mImageList;
			this.mMinimapZoomInButton.Name = "mMinimapZoomInButton";
			this.mMinimapZoomInButton.UseVisualStyleBackColor = false;
			this.mMinimapZoomInButton.Click += new System.EventHandler(this.HandleMinimapZoomIn);
			// 
			// mImageList
			// 
			this.mImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mImageList.ImageStream")));
			this.mImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.mImageList.Images.SetKeyName(0, "ActualSize");
			this.mImageList.Images.SetKeyName(1, "FitToScreen");
			this.mImageList.Images.SetKeyName(2, "Print");
			this.mImageList.Images.SetKeyName(3, "PrintSetup");
			this.mImageList.Images.SetKeyName(4, "ZoomIn");
			this.mImageList.Images.SetKeyName(5, "ZoomInSmall");
			this.mImageList.Images.SetKeyName(6, "ZoomOut");
			this.mImageList.Images.SetKeyName(7, "ZoomOutSmall");
			// 
			// mMinimapZoomOutButton
			// 
			this.mMinimapZoomOutButton.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.mMinimapZoomOutButton.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
			resources.ApplyResources(this.mMinimapZoomOutButton, "mMinimapZoomOutButton");
			this.mMinimapZoomOutButton.ImageList = this.mImageList;
			this.mMinimapZoomOutButton.Name = "mMinimapZoomOutButton";
			this.mMinimapZoomOutButton.UseVisualStyleBackColor = false;
			this.mMinimapZoomOutButton.Click += new System.EventHandler(this.HandleMinimapZoomOut);
			// 
			// mMinimapPictureBox
			// 
			resources.ApplyResources(this.mMinimapPictureBox, "mMinimapPictureBox");
			this.mMinimapPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mMinimapPictureBox.Name = "mMinimapPictureBox";
			this.mMinimapPictureBox.TabStop = false;
			this.mMinimapPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.HandleMinimapPaint);
			// 
			// mFullImageMinimapPanel
			// 
			this.mFullImageMinimapPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.mFullImageMinimapPanel, "mFullImageMinimapPanel");
			this.mFullImageMinimapPanel.Name = "mFullImageMinimapPanel";
			// 
			// mFullImageMinimap
			// 
			resources.ApplyResources(this.mFullImageMinimap, "mFullImageMinimap");
			this.mFullImageMinimap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mFullImageMinimap.Name = "mFullImageMinimap";
			this.mFullImageMinimap.TabStop = false;
			this.mFullImageMinimap.Paint += new System.Windows.Forms.PaintEventHandler(this.HandleFullImageMinimapPaint);
			// 
			// PrintSetupForm_t
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mMapImagePanel);
			this.Controls.Add(this.mButtonsPanel);
			this.Controls.Add(this.mToolStrip);
			this.Name = "PrintSetupForm_t";
			this.mButtonsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mMapImage)).EndInit();
			this.mToolStrip.ResumeLayout(false);
			this.mToolStrip.PerformLayout();
			this.mMapImagePanel.ResumeLayout(false);
			this.mMinimapPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mMinimapPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mFullImageMinimap)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
