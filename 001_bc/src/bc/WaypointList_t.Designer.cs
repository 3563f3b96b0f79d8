namespace bc {
  using System;
  using System.ComponentModel;

  using System.Drawing;
  using System.Windows.Forms;

  using NativeInterop;

  partial class WaypointList_t
    :
    ListView
  {

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool disposing) {
      if (disposing) {
        try {
          DisposeOfManagedResources();
          return;
        }
        finally {
          base.Dispose(true);
        }
      }

      base.Dispose(false);
    }

    protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs aArgs) {
      DataColumnType_t header = (DataColumnType_t)(aArgs.Header.Tag);
      DataColumnType_t sortBy = (DataColumnType_t)(mCache.SortByColumn.Tag);

      if (header == sortBy) {
        Module1.DrawColumnHeaderWithSortArrow(aArgs, mCache.SortOrder);
      }
      else
      {
        Module1.DrawColumnHeader(aArgs);
      }

      base.OnDrawColumnHeader(aArgs);
    }

    protected override void OnDrawItem(DrawListViewItemEventArgs aArgs) {
      if (SelectedIndices.Contains(aArgs.ItemIndex) == true) {
        Module1.DrawItemForRename(aArgs, false);
      }
      else if (Enabled == false) {
        Rectangle rect = aArgs.Bounds;
        aArgs.Graphics.FillRectangle(SystemBrushes.Control, rect);
      }
      else
      {
        aArgs.DrawBackground();
      }

      base.OnDrawItem(aArgs);
    }

    protected override void OnDrawSubItem(DrawListViewSubItemEventArgs aArgs) {
      Module1.DrawSubItem(aArgs);
      base.OnDrawSubItem(aArgs);
    }

    protected override void OnColumnClick(ColumnClickEventArgs aArgs) {
      using (new NativeInterop.WaitCursor_t()) {
        mCache.SortByColumn = this.Columns[aArgs.Column];
        base.OnColumnClick(aArgs);
      }
    }

    protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs aArgs) {
      this.Invalidate();
      base.OnColumnWidthChanged(aArgs);
    }

    protected override void OnSearchForVirtualItem(SearchForVirtualItemEventArgs aArgs) {
      int index = aArgs.StartIndex;

      while (index < mCache.CurrentCache.Count)
      {
        if (mCache.CurrentCache.Keys[index].DisplayName.StartsWith(aArgs.Text, StringComparison.CurrentCultureIgnoreCase) == true) {
          aArgs.Index = index;
          break;
        }
        ++index;
      }

      if (aArgs.Index == -1) {
        index = 0;

        while (index < aArgs.StartIndex)
        {
          if (mCache.CurrentCache.Keys[index].DisplayName.StartsWith(aArgs.Text, StringComparison.CurrentCultureIgnoreCase) == true) {
            aArgs.Index = index;
            break;
          }
          ++index;
        }
      }

      base.OnSearchForVirtualItem(aArgs);
    }

    protected override void OnSizeChanged(EventArgs aArgs) {
      Module1.GetApplication().ExpandDoubleBufferContextMaximumSize(this);
      base.OnSizeChanged(aArgs);
    }

    FolderDataListHeader_t mHeader;
    FolderDataListCache_t mCache;
    ColumnHeader mColumnHeader;
    System.ComponentModel.IContainer components;

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.mColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.SuspendLayout();
      // 
      // mColumnHeader
      // 
      this.mColumnHeader.Width = -2;
      // 
      // WaypointList_t
      // 
      this.AllowColumnReorder = true;
      this.AllowDrop = false;
      this.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mColumnHeader});
      this.FullRowSelect = true;
      this.HideSelection = false;
      this.LabelEdit = false;
      this.LabelWrap = false;
      this.OwnerDraw = true;
      this.ShowGroups = false;
      this.MultiSelect = false;
      this.View = System.Windows.Forms.View.Details;
      this.VirtualMode = true;
      this.ResumeLayout(false);

    }

    private void HandleBeforeDisplayCacheChange() {
      VirtualListSize = 0;
    }
    private void HandleDisplayCacheChanged() {
      int count = mCache.Count;
      VirtualListSize = count;
      if (Visible) {
        Refresh();
      }
    }

    
    }

  partial class WaypointListDialog_t 
    :
    BaseAppForm_t
  {
    #region Accessors

    public WaypointTag_t SelectedWaypointTag() {
      return mSelectedWaypointTag;
    }

    #endregion

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool aDisposing) {
      if (aDisposing) {
        try {
          DisposeOfManagedResources();
          return;
        }
        finally {
          base.Dispose(true);
        }
      }

      base.Dispose(false);
    }

    WaypointList_t mWaypointList;
    Button mOkButton;
    Button mCancelButton;
    
    #region Designer

    private System.ComponentModel.IContainer components;
    private void InitializeComponent() {
      System.Windows.Forms.TableLayoutPanel theOuterTableLayout;
      System.Windows.Forms.TableLayoutPanel theInnerTableLayout;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaypointListDialog_t));
      this.mWaypointList = new bc.WaypointList_t();
      this.mOkButton = new System.Windows.Forms.Button();
      this.mCancelButton = new System.Windows.Forms.Button();
      theOuterTableLayout = new System.Windows.Forms.TableLayoutPanel();
      theInnerTableLayout = new System.Windows.Forms.TableLayoutPanel();
      theOuterTableLayout.SuspendLayout();
      theInnerTableLayout.SuspendLayout();
      this.SuspendLayout();
      // 
      // theOuterTableLayout
      // 
      resources.ApplyResources(theOuterTableLayout, "theOuterTableLayout");
      theOuterTableLayout.Controls.Add(this.mWaypointList, 0, 0);
      theOuterTableLayout.Controls.Add(theInnerTableLayout, 0, 1);
      theOuterTableLayout.Name = "theOuterTableLayout";
      // 
      // mWaypointList
      // 
      resources.ApplyResources(this.mWaypointList, "mWaypointList");
      this.mWaypointList.Name = "mWaypointList";
      this.mWaypointList.UseCompatibleStateImageBehavior = false;
      // 
      // theInnerTableLayout
      // 
      resources.ApplyResources(theInnerTableLayout, "theInnerTableLayout");
      theInnerTableLayout.Controls.Add(this.mOkButton, 0, 0);
      theInnerTableLayout.Controls.Add(this.mCancelButton, 1, 0);
      theInnerTableLayout.Name = "theInnerTableLayout";
      // 
      // mOkButton
      // 
      resources.ApplyResources(this.mOkButton, "mOkButton");
      this.mOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.mOkButton.Name = "mOkButton";
      this.mOkButton.UseVisualStyleBackColor = true;
      // 
      // mCancelButton
      // 
      this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.mCancelButton, "mCancelButton");
      this.mCancelButton.Name = "mCancelButton";
      this.mCancelButton.UseVisualStyleBackColor = true;
      // 
      // WaypointListDialog_t
      // 
      this.AcceptButton = this.mOkButton;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.mCancelButton;
      this.Controls.Add(theOuterTableLayout);
      this.Name = "WaypointListDialog_t";
      theOuterTableLayout.ResumeLayout(false);
      theOuterTableLayout.PerformLayout();
      theInnerTableLayout.ResumeLayout(false);
      theInnerTableLayout.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    private void HandleItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs aArgs) {
      mSelectedWaypointTag = null;
      mOkButton.Enabled = aArgs.IsSelected;

      if (aArgs.IsSelected == true) {
        if (aArgs.Item != null) {
          mSelectedWaypointTag = aArgs.Item.Tag as WaypointTag_t;
        }
      }
    }

    private void HandleVirtualItemsSelectionRangeChanged(object sender, ListViewVirtualItemsSelectionRangeChangedEventArgs aArgs) {
      mSelectedWaypointTag = null;
      mOkButton.Enabled = aArgs.IsSelected;
    }

    private void HandleListDoubleClick(object sender, EventArgs e) {
      Point cursor = Cursor.Position;
      Point pointInList = mWaypointList.PointToClient(cursor);
      ListViewItem item = mWaypointList.GetItemAt(pointInList.X, pointInList.Y);

      if (item != null) {
        DialogResult = DialogResult.OK;
      }
    }

    WaypointTag_t mSelectedWaypointTag;

    #endregion

    private void HandleOwnerClosed(object sender, FormClosedEventArgs e) {
      DialogResult = DialogResult.Cancel;
      Close();
    }

    private void HandleOwnerVisibleChanged(object sender, EventArgs e) {
      DialogResult = DialogResult.Cancel;
      Close();
    }
  }
}
