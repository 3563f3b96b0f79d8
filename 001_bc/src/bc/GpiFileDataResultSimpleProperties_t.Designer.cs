namespace bc {
  internal partial class GpiFileDataResultSimpleProperties_t : System.Windows.Forms.UserControl, PositionableIntf_t {
    protected override void Dispose(bool disposing) {
	    if (disposing) {
        try {
          LClearEventHandlers();
        }
		finally{
      base.Dispose(disposing);
		}
      }
      else{
    base.Dispose(disposing);
	}   
    }

    private void LClearEventHandlers() {
      this.mBrowser.DocumentCompleted -= new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.HandleDocumentCompleted);
      if (this.components != null) {
        this.components.Dispose();
      }
    }

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::bc.GpiFileDataResultSimpleProperties_t));
      this.mTitle = new System.Windows.Forms.Label();
      System.Windows.Forms.TableLayoutPanel ltheTitleLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      System.Windows.Forms.Panel ltheDescriptionPanel = new System.Windows.Forms.Panel();
      System.Windows.Forms.TableLayoutPanel ltheDescriptionLayout = new System.Windows.Forms.TableLayoutPanel();
      this.mImage = new System.Windows.Forms.PictureBox();
      this.mBrowser = new System.Windows.Forms.WebBrowser();
      this.mTableLayout = new System.Windows.Forms.TableLayoutPanel();
      this.mActionButtons = new bc.BalloonPropertyActions_t();
      this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
      ltheTitleLayoutPanel.SuspendLayout();
      ltheDescriptionPanel.SuspendLayout();
      ltheDescriptionLayout.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mImage)).BeginInit();
      this.mTableLayout.SuspendLayout();
      this.SuspendLayout();
      // 
      // theTitleLayoutPanel
      // 
      resources.ApplyResources(ltheTitleLayoutPanel, "theTitleLayoutPanel");
      ltheTitleLayoutPanel.Controls.Add(this.mTitle, 0, 0);
      ltheTitleLayoutPanel.Name = "theTitleLayoutPanel";
      // 
      // mTitle
      // 
      resources.ApplyResources(this.mTitle, "mTitle");
      this.mTitle.Name = "mTitle";
      // 
      // theDescriptionPanel
      // 
      resources.ApplyResources(ltheDescriptionPanel, "theDescriptionPanel");
      ltheDescriptionPanel.Controls.Add(ltheDescriptionLayout);
      ltheDescriptionPanel.Name = "theDescriptionPanel";
      // 
      // theDescriptionLayout
      // 
      resources.ApplyResources(ltheDescriptionLayout, "theDescriptionLayout");
      ltheDescriptionLayout.Controls.Add(this.mImage, 0, 0);
      ltheDescriptionLayout.Controls.Add(this.mBrowser, 1, 0);
      ltheDescriptionLayout.Name = "theDescriptionLayout";
      // 
      // mImage
      // 
      resources.ApplyResources(this.mImage, "mImage");
      this.mImage.MaximumSize = new System.Drawing.Size(90, 90);
      this.mImage.Name = "mImage";
      this.mImage.TabStop = false;
      // 
      // mBrowser
      // 
      this.mBrowser.IsWebBrowserContextMenuEnabled = false;
      resources.ApplyResources(this.mBrowser, "mBrowser");
      this.mBrowser.MinimumSize = new System.Drawing.Size(180, 100);
      this.mBrowser.Name = "mBrowser";
      this.mBrowser.ScriptErrorsSuppressed = true;
      this.mBrowser.ScrollBarsEnabled = false;
      this.mBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.HandleDocumentCompleted);
      // 
      // mTableLayout
      // 
      resources.ApplyResources(this.mTableLayout, "mTableLayout");
      this.mTableLayout.Controls.Add(ltheTitleLayoutPanel, 0, 0);
      this.mTableLayout.Controls.Add(ltheDescriptionPanel, 0, 1);
      this.mTableLayout.Controls.Add(this.mActionButtons, 0, 2);
      this.mTableLayout.Name = "mTableLayout";
      // 
      // mActionButtons
      // 
      resources.ApplyResources(this.mActionButtons, "mActionButtons");
      this.mActionButtons.MinimumSize = new System.Drawing.Size(0, 10);
      this.mActionButtons.Name = "mActionButtons";
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.mTableLayout);
      this.Name = "GpiFileDataResultSimpleProperties_t";
      ltheTitleLayoutPanel.ResumeLayout(false);
      ltheTitleLayoutPanel.PerformLayout();
      ltheDescriptionPanel.ResumeLayout(false);
      ltheDescriptionPanel.PerformLayout();
      ltheDescriptionLayout.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.mImage)).EndInit();
      this.mTableLayout.ResumeLayout(false);
      this.mTableLayout.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    private System.Windows.Forms.TableLayoutPanel mTableLayout;
    private BalloonPropertyActions_t mActionButtons;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label mTitle;
    private System.Windows.Forms.PictureBox mImage;
    private System.Windows.Forms.WebBrowser mBrowser;
    private System.Windows.Forms.ToolTip mToolTip;
  }
}
