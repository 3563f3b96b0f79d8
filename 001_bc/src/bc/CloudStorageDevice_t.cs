/*
 * Represents a cloud storage account as a removable media entry. The constructor wraps the native
 * device in a LegacyCloudDeviceHandle and reads the username from it once; the name is not read
 * again later. The collapsed state lives in mCollapsed and is reported to the user settings
 * whenever it changes. Dispose releases the native handle after the base class. The overrides
 * allow deleting the entry and its data, but not editing data or receiving Jnx overlays.
 */
namespace bc {
    #region Using Directives

    using System;
    using System.Windows;

    #endregion

    internal class CloudStorageDevice_t : RemovableMedia_t {
        private string mUsername;
        private readonly NativeInterop.LegacyCloudDeviceHandle mGdxDevice;
        private bool mCollapsed;

        public delegate void CloudDeviceChangedHandler_t(CloudStorageDevice_t device);

        public event CloudDeviceChangedHandler_t CloudDeviceChanged;
        /// <summary>
        /// Copies the delegate to a local first, so a handler removed on another thread between the
        /// null check and the call cannot lead to a null invocation.
        /// </summary>
        protected void raise_CloudDeviceChanged(CloudStorageDevice_t value0) {
            CloudDeviceChangedHandler_t cloudDeviceChanged = this.CloudDeviceChanged;

            if (cloudDeviceChanged != null) {
                cloudDeviceChanged(value0);
            }
        }

        /// <summary>
        /// Takes its own reference on the native cloud device and reads the account name from it.
        /// </summary>
        public unsafe CloudStorageDevice_t(App.Core.NativeIntHandle* aDevice) {
            this.mGdxDevice = new NativeInterop.LegacyCloudDeviceHandle(aDevice);
            this.mUsername = Module1.GetCloudDeviceUsername(this.mGdxDevice.Get());
        }

        /// <summary>
        /// Raised when the account signs in or out.
        /// </summary>
        public event CloudDeviceChangedHandler_t ConnectedStateChanged;

        protected void raise_ConnectedStateChanged(CloudStorageDevice_t value0) {
            CloudDeviceChangedHandler_t connectedStateChanged = this.ConnectedStateChanged;
            if (connectedStateChanged != null) {
                connectedStateChanged(value0);
            }
        }

        public string Username {
            get { return this.mUsername; }
        }

        public override bool CanCollapse {
            // True only when at least one child exists.
            get { return Children.Count != 0; }
        }

        public override bool Collapsed {
            get { return mCollapsed; }
        }

        public override bool CanDelete {
            get { return true; }
        }
        
        public override bool SupportsReceivingJnxOverlays {
            get { return false; }
        }

        public override bool CanDeleteData {
            get { return true; }
        }

        public override bool CanEditData {
            get { return false; }
        }

        /// <summary>
        /// Unchanged values are ignored, so the user settings are written only on a real change.
        /// </summary>
        public override void SetCollapsed(bool aValue) {
            if (Collapsed != aValue) {
                this.mCollapsed = aValue;
                Module1.GetUserSettings().IsDisplayGroupCollapsed(this, aValue);
            }
        }

        #region IDisposable Members

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing) {
            // base.Dispose runs first, and mGdxDevice is disposed in finally so the native handle
            // is released even if base throws; the finalizer path leaves mGdxDevice alone.
            if (disposing) {
                try {
                    base.Dispose(disposing);

                } finally {
                    ((System.IDisposable)(this.mGdxDevice)).Dispose();
                }
            } else {
                base.Dispose(disposing);
            }
        }

        #endregion
    }
}
