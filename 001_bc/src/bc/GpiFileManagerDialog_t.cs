namespace bc {
    using System;

    internal partial class GpiFileManagerDialog_t : BaseAppForm_t {
    public GpiFileManagerDialog_t (System.Windows.Forms.Form aOwner) : base (aOwner) {

      Boolean DisposeForm = true;
      try {
        InitializeComponent ();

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
    private void LClearEventHandlers() {
      Module1.GetDeviceManager ().DeviceArrived -= new EventHandler (HandleDeviceArrivedOrRemoved);
      Module1.GetDeviceManager ().DeviceRemoved -= new EventHandler (HandleDeviceArrivedOrRemoved);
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
