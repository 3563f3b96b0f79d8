namespace bc {
    using System;

    internal partial class GpiFileManagerDialog_t : BaseAppForm_t {
    public unsafe GpiFileManagerDialog_t (System.Windows.Forms.Form aOwner) : base (aOwner) {

      Boolean DisposeForm = true;
      try {
        InitializeComponent ();
        mGpiFileList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler (HandleGpiFileItemChecked);
        FillGpiFileList ();
        GpiFileManager_t.Instance.Events ().GpiFileAdded += HandleGpiFileChanged;
        GpiFileManager_t.Instance.Events ().GpiFilesRemoved += HandleGpiFilesRemoved;

        // These subscriptions to the device manager keep the dialog reachable until they are
        // removed, so disposal has to unhook them.
        Module1.GetDeviceManager ().DeviceArrived += new EventHandler (HandleDeviceArrivedOrRemoved);
        Module1.GetDeviceManager ().DeviceRemoved += new EventHandler (HandleDeviceArrivedOrRemoved);

        DisposeForm = false;
      }
      finally {
        if (DisposeForm) {
          base.Dispose (true);
        }
      }
    }

    /// <summary>
    /// One row a unique custom POI file of the manager, keyed by its id (its tag holds the item),
    /// checked while the file is on.
    /// </summary>
    private unsafe void FillGpiFileList() {
      mFilling = true;
      mGpiFileList.BeginUpdate();
      ClearGpiFileRows();
      foreach (IntPtr vItem in Module1.GetIndexedGpiFiles(GpiFileManager_t.Instance.UniqueGpiFileItems())) {
        string[] vColumns = Module1.GetGpiFileItemColumns((App.Core.GpiFileItem*)vItem);
        System.Windows.Forms.ListViewItem vRow = new System.Windows.Forms.ListViewItem(new String[] { String.Empty, vColumns[1], vColumns[2], vColumns[3], vColumns[4] });
        vRow.Name = vColumns[0];
        vRow.Checked = Module1.IsGpiFileItemEnabled((App.Core.GpiFileItem*)vItem);
        vRow.Tag = new ba.GpiFileTag_t((App.Core.GpiFileItem*)vItem);
        mGpiFileList.Items.Add(vRow);
      }
      mGpiFileList.EndUpdate();
      mSelectAll.Enabled = mGpiFileList.Items.Count > 0;
      HandleGpiFileSelectionChanged(this, EventArgs.Empty);
      mFilling = false;
    }

    private void ClearGpiFileRows() {
      foreach (System.Windows.Forms.ListViewItem vRow in mGpiFileList.Items) {
        ((IDisposable)vRow.Tag).Dispose();
      }
      mGpiFileList.Items.Clear();
    }

    /// <summary>
    /// Checking a row turns its file on, clearing the check turns it off.
    /// </summary>
    private unsafe void HandleGpiFileItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e) {
      if (mFilling) {
        return;
      }
      Standard.NativeString* vId = Module1.NewNativeString(e.Item.Name);
      try {
        if (e.Item.Checked) {
          GpiFileManager_t.Instance.EnableGpiFile(vId);
        }
        else {
          GpiFileManager_t.Instance.DisableGpiFile(vId);
        }
      }
      finally {
        Module1.TidyString(vId, true, 0);
        Module1.delete(vId);
      }
    }

    private unsafe void HandleGpiFileChanged(App.Core.GpiFileItem* aGpiFileItem) {
      FillGpiFileList();
    }

    private unsafe void HandleGpiFilesRemoved(Standard.GpiFile* aGpiFile) {
      FillGpiFileList();
    }

    private bool mFilling;

    private void HandleGpiFileSelectionChanged(object sender, EventArgs e) {
      byte enableState = (byte)(mGpiFileList.SelectedItems.Count > 0 ? 1 : 0);

      mCopyright.Enabled = (Boolean)(enableState != 0);
    }

    /// <summary>
    /// Shows the copyright notice of the selected file (the list keys each row by its GPI file
    /// item id), titled with the file's name.
    /// </summary>
    private void HandleCopyrightClicked(object sender, EventArgs e) {
      if (mGpiFileList.SelectedItems.Count == 0) {
        return;
      }
      System.Windows.Forms.ListViewItem item = mGpiFileList.SelectedItems[0];
      System.Windows.Forms.MessageBox.Show(this, Module1.GetGpiFileCopyright(item.Name), item.SubItems[mNameColumn.Index].Text);
    }

    /// <summary>
    /// The check box selects every listed file, or none.
    /// </summary>
    private void SelectAll(object sender, EventArgs e) {
      foreach (System.Windows.Forms.ListViewItem item in mGpiFileList.Items) {
        item.Selected = mSelectAll.Checked;
      }
    }

    /// <summary>
    /// Unhooks the device manager subscriptions made in the constructor.
    /// </summary>
    private unsafe void LClearEventHandlers() {
      Module1.GetDeviceManager ().DeviceArrived -= new EventHandler (HandleDeviceArrivedOrRemoved);
      Module1.GetDeviceManager ().DeviceRemoved -= new EventHandler (HandleDeviceArrivedOrRemoved);
      GpiFileManager_t.Instance.Events ().GpiFileAdded -= HandleGpiFileChanged;
      GpiFileManager_t.Instance.Events ().GpiFilesRemoved -= HandleGpiFilesRemoved;
      ClearGpiFileRows ();
      if (components != null) {
        components.Dispose ();
      }
    }

    /// <summary>
    /// Any device arriving or being removed closes the dialog, so the file list never shows a stale
    /// device.
    /// </summary>
    private void HandleDeviceArrivedOrRemoved (Object aSender, EventArgs aArgs) {
      Close ();
    }
  }
}
