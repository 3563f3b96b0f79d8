namespace bc {

  internal partial class GpiFileManagerDialog_t : BaseAppForm_t {

    protected override void Dispose(bool disposing) {
      if (disposing) {
        try {
          LClearEventHandlers();
        }
        finally {
          base.Dispose(disposing);
        }
      }
      else {
        base.Dispose(disposing);
      }
    }

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::bc.GpiFileManagerDialog_t));
      this.mGpiFileList = new System.Windows.Forms.ListView();
      this.mStatusColumn = new System.Windows.Forms.ColumnHeader();
      this.mNameColumn = new System.Windows.Forms.ColumnHeader();
      this.mSizeColumn = new System.Windows.Forms.ColumnHeader();
      this.mDateModifiedColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.mSourceColumn = new System.Windows.Forms.ColumnHeader();
      this.mCopyright = new System.Windows.Forms.Button();
      this.mClose = new System.Windows.Forms.Button();
      this.mSelectAll = new System.Windows.Forms.CheckBox();
      System.Windows.Forms.TableLayoutPanel theTableLayout = new System.Windows.Forms.TableLayoutPanel();
      System.Windows.Forms.TableLayoutPanel theMainLayout = new System.Windows.Forms.TableLayoutPanel();

      this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
      theTableLayout.SuspendLayout();
      theMainLayout.SuspendLayout();
      this.SuspendLayout();
      // 
      // theTableLayout
      // 
      resources.ApplyResources(theTableLayout, "theTableLayout");
      theMainLayout.SetColumnSpan(theTableLayout, 2);
      theTableLayout.Controls.Add(this.mGpiFileList, 0, 0);
      theTableLayout.Controls.Add(this.mCopyright, 1, 0);
      theTableLayout.Name = "theTableLayout";
      // 
      // mGpiFileList
      // 
      resources.ApplyResources(this.mGpiFileList, "mGpiFileList");
      this.mGpiFileList.CheckBoxes = true;
      this.mGpiFileList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mStatusColumn,
            this.mNameColumn,
            this.mSizeColumn,
            this.mDateModifiedColumnHeader,
            this.mSourceColumn});
      this.mGpiFileList.FullRowSelect = true;
      this.mGpiFileList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.mGpiFileList.HideSelection = false;
      this.mGpiFileList.MultiSelect = false;
      this.mGpiFileList.Name = "mGpiFileList";
      theTableLayout.SetRowSpan(this.mGpiFileList, 4);
      this.mGpiFileList.Sorting = System.Windows.Forms.SortOrder.Ascending;
      this.mGpiFileList.UseCompatibleStateImageBehavior = false;
      this.mGpiFileList.View = System.Windows.Forms.View.Details;
      this.mGpiFileList.SelectedIndexChanged += new System.EventHandler(this.HandleGpiFileSelectionChanged);
        
      // 
      // mStatusColumn
      // 
      resources.ApplyResources(this.mStatusColumn, "mStatusColumn");

      // 
      // mNameColumn
      // 
      resources.ApplyResources(this.mNameColumn, "mNameColumn");
      // 
      // mSizeColumn
      // 
      resources.ApplyResources(this.mSizeColumn, "mSizeColumn");

      resources.ApplyResources(this.mDateModifiedColumnHeader, "mDateModifiedColumnHeader");
      resources.ApplyResources(this.mSourceColumn, "mSourceColumn");
      // 
      // mCopyright
      // 
      resources.ApplyResources(this.mCopyright, "mCopyright");
      this.mCopyright.Name = "mCopyright";
      this.mToolTip.SetToolTip(mCopyright, resources.GetString("mCopyright.ToolTip"));
      
      this.mCopyright.UseVisualStyleBackColor = true;
      this.mCopyright.Click += new System.EventHandler(this.HandleCopyrightClicked);
      // 
      // theMainLayout
      // 
      resources.ApplyResources(theMainLayout, "theMainLayout");
      theMainLayout.Controls.Add(theTableLayout, 0, 0);
      theMainLayout.Controls.Add(this.mClose, 1, 1);
      theMainLayout.Controls.Add(this.mSelectAll, 0, 1);
      theMainLayout.Name = "theMainLayout";
      // 
      // mClose
      // 
      resources.ApplyResources(this.mClose, "mClose");
      this.mClose.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.mClose.Name = "mClose";
      this.mClose.UseVisualStyleBackColor = true;
      // 
      // mSelectAll
      // 
      resources.ApplyResources(this.mSelectAll, "mSelectAll");
      this.mSelectAll.Name = "mSelectAll";
      this.mSelectAll.UseVisualStyleBackColor = true;
      this.mSelectAll.CheckedChanged += new System.EventHandler(this.SelectAll);
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AcceptButton = this.mClose;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.mClose;
      this.Controls.Add(theMainLayout);
      this.Name = "GpiFileManagerDialog_t";
      theTableLayout.ResumeLayout(false);
      theTableLayout.PerformLayout();
      theMainLayout.ResumeLayout(false);
      theMainLayout.PerformLayout();
      this.ResumeLayout(false);
    }


    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button mClose;
    private System.Windows.Forms.Button mCopyright;
    private System.Windows.Forms.ListView mGpiFileList;
    private System.Windows.Forms.ColumnHeader mStatusColumn;
    private System.Windows.Forms.ColumnHeader mNameColumn;
    private System.Windows.Forms.ColumnHeader mSizeColumn;
    private System.Windows.Forms.ColumnHeader mDateModifiedColumnHeader;
    private System.Windows.Forms.ColumnHeader mSourceColumn;
    private System.Windows.Forms.CheckBox mSelectAll;
    private System.Windows.Forms.ToolTip mToolTip;
  }
}
