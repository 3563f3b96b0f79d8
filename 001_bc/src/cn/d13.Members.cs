// Members of the device menu, the send/receive toolbar and the device update notification
// (cn/d13.cs) that the decompile lost.
using System;

namespace bc {
    internal partial class DeviceMenu_t
    {
        private void HandleReceiveFromDeviceMenuItemClicked (object sender, EventArgs e)
        {
            Module1.GetUserDataEditor().ReceiveFromDevice();
        }

        /// <summary>
        /// Each item is enabled only while the selection allows what it does.
        /// </summary>
        private void HandleOpening (object sender, EventArgs e)
        {
            UserDataEditor_t editor = Module1.GetUserDataEditor();
            this.mSendLibraryMenuItem.Enabled = editor.CanSendGroup();
            this.mSendSelectionMenuItem.Enabled = editor.CanSendData();
            this.mSendToDeviceMenuItem.Enabled = this.mSendLibraryMenuItem.Enabled || this.mSendSelectionMenuItem.Enabled;
            this.mReceiveFromDeviceMenuItem.Enabled = editor.CanAddData();
            // As in the folder list's menu: an update for a selected unit, its information for a
            // selected device's group.
            this.mDeviceUpdateSeparator.Visible = this.mUpdateDeviceMenuItem.Visible = Module1.CanUpdateDevice();
            this.mUpdateDeviceMenuItem.Enabled = Module1.IsDeviceGroupSelectable();
            this.mDeviceInformationMenuItem.Enabled = Module1.HasSelectedGroupDeviceCheck();
        }
    }

    internal partial class DeviceSendReceiveToolbar_t
    {
        /// <summary>
        /// Sending needs a selected group that some device accepts; receiving needs a selected group
        /// that takes new data.
        /// </summary>
        private void UpdateButtons ()
        {
            UserDataEditor_t editor = Module1.GetUserDataEditor();
            this.mSendDisplayGroupToDeviceButton.Enabled = editor.CanSendGroup();
            this.mRecieveFromDeviceButton.Enabled = editor.CanAddData();
        }

        private void __Dispose ()
        {
            Module1.GetSelection().Events().DisplayGroupSelectionChanged -= new SelectedDisplayGroupChangedHandler_t(HandleDisplayGroupSelectionChanged);
            Module1.GetTripView().IteniraryShown -= new EventHandler(this.HandleTripIteniraryShown);
            Module1.GetDisplayGroupManager().DisplayGroupReadyStateChanged -= new DisplayGroupReadyStateChangedHandler_t(HandleDisplayGroupSelectionChanged);
            Module1.GetDisplayGroupManager().DisplayGroupRemoved -= new DisplayGroupRemovedHandler_t(HandleDisplayGroupSelectionChanged);
            if (components != null)
            {
                ((IDisposable)components).Dispose();
            }
        }
    }

    internal partial class DeviceUpdateNotification_t
    {
        /// <summary>
        /// Tells that an update waits for the device; the menu's details item raises
        /// ShowDetailsClick. The notification lets go of the device when it is removed.
        /// </summary>
        private void Init (bool aUseWebUpdater)
        {
            StringCatalog_t resources = Module1.GetResourceManager();
            this.Message = string.Format(resources.GetString(aUseWebUpdater ? "Device update available web" : "Device update available"), mDeviceName);
            mShowDetails.Name = "mShowDetails";
            mShowDetails.Text = resources.GetString("Show Details");
            mShowDetails.Click += new EventHandler(HandleShowDetailsClicked);
            this.ContextMenuStrip.Items.Add(mShowDetails);
            Module1.GetDisplayGroupManager().DisplayGroupRemoved += new DisplayGroupRemovedHandler_t(HandleDeviceDeleted);
        }

        private void HandleShowDetailsClicked (object sender, EventArgs e)
        {
            raise_ShowDetailsClick(this, e);
        }

        private void ReleaseResources ()
        {
            Module1.GetDisplayGroupManager().DisplayGroupRemoved -= new DisplayGroupRemovedHandler_t(HandleDeviceDeleted);
            mShowDetails.Dispose();
        }
    }
}

namespace bc {
    internal unsafe partial class UsbGps_t
    {
        /// <summary>
        /// The observer is detached first, so nothing watches the database while the handles go.
        /// </summary>
        private void ReleaseResources ()
        {
            mDeviceObserver.Reset(null);
        }
    }
}

namespace NativeInterop {
    internal unsafe partial class NonsyncTransferHandle
    {
        public static global::bc.NonsyncTransfer_t* op_PointerDereference(NonsyncTransferHandle aHandle) { return aHandle.mPtr; }
    }
}
