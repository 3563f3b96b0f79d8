/*
 * Abstract base for MTP data devices that holds the identity, device file and geocache visit log
 * read from the media at construction. The accessors return the stored identity values. Editing
 * and deleting are allowed when user-data sync is supported or the native side reports editable
 * user data. Overlays are checked against the unit id. Dispose releases the two handles after the
 * base.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace bc
{
    unsafe internal abstract class DorlerenMtpDevice_t : DataDevice_t
    {
        string mPnpId;
        string mStorageId;
        uint mUnitId;
        ushort mSoftwareVersion;
        string mPartNumber;
        readonly NativeInterop.DeviceFileHandle mDeviceFile;
        readonly NativeInterop.GeocacheVisitLog mGeocacheVisitsPath;

        /// <summary>
        /// An MTP unit on the media found: its identity (plug-and-play id, storage id, unit id,
        /// software version, part number), device file and geocache visit log come from the
        /// media, and it is listed under the device it was found on.
        /// </summary>
        protected DorlerenMtpDevice_t(NativeInterop.MtpRemovableMediaRef aPhysicalDevice, string aParentDeviceId)
        {
            gdx.MtpRemovableMedia_t* media = aPhysicalDevice.Get();
            // The media is set as the physical device before the identity and file handles are
            // read from it.
            this.mPhysicalDevice.Set((gdx.Device_t*)media);
            Module1.GetMtpDeviceIdentity(media, out this.mPnpId, out this.mStorageId, out this.mUnitId, out this.mSoftwareVersion, out this.mPartNumber);
            this.mDeviceFile = new NativeInterop.DeviceFileHandle(Module1.GetMtpDeviceFile(media));
            this.mGeocacheVisitsPath = new NativeInterop.GeocacheVisitLog(Module1.GetMtpGeocacheVisitLog(media));
            this.ParentDeviceId = aParentDeviceId;
        }

        public void DeviceFile(ref NativeInterop.DeviceFileHandle deviceFile)
        {
            // The caller gets a separate DeviceFileHandle built from mDeviceFile through the ref
            // argument, not the field itself.
            NativeInterop.DeviceFileHandle copy = new NativeInterop.DeviceFileHandle(this.mDeviceFile);
            deviceFile = copy;
        }

        public string PnpId
        {
            get{return this.mPnpId; }
        }

        public string StorageId
        {
            get
            {
                return this.mStorageId;
            }
        }

        public override bool CanDeleteData
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // The || short-circuits, so the native check runs only when user-data sync is not
                // supported.
                return SupportsUserDataSync || Module1.HasEditableUserData(this);
            }
        }

        public override bool CanEditData
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Uses the same rule as CanDeleteData, so editing and deleting are always allowed
                // together.
                return SupportsUserDataSync || Module1.HasEditableUserData(this);
            }
        }

        public override bool HasUnitId
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return true;
            }
        }

        public override bool HasSoftwareVersion
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return true;
            }
        }

        public override bool HasPartNumber
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns the unit id read at construction, which IsOverlayLocked passes to the native
        /// check.
        /// </summary>
        public override uint UnitId()
        {
            return this.mUnitId;
        }

        public override ushort SoftwareVersion()
        {
            return this.mSoftwareVersion;
        }

        public override string PartNumber()
        {
            return this.mPartNumber;
        }

        public override gdx.DeviceType_t DeviceType()
        {
            return gdx.DeviceType_t.DeviceTypeMtp;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool IsOverlayLocked(gdb.JnxOverlayData_t* aOverlay)
        {
            // No unit id means the overlay counts as locked. HasUnitId is always true here, so a
            // derived type would have to override it to reach this branch.
            if (!this.HasUnitId)
                return true;
            
            // The overlay counts as locked unless the native check finds it unlocked for this unit
            // id.
            return !Module1.IsOverlayUnlockedForUnit(aOverlay, this.UnitId());
        }

        void Cleanup() { }        

        #region IDisposable

        [HandleProcessCorruptedStateExceptions]
        override protected void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // The base goes first, then the geocache log and the device file. Each finally makes
            // the next release run even if the one before throws.
            if (A_0)
            {
                try
                {
                    base.Dispose(true);
                }
                finally
                {
                    try
                    {
                        this.mGeocacheVisitsPath.Dispose();
                    }
                    finally
                    {
                        this.mDeviceFile.Dispose();
                    }
                }
            }
            else
            {
                // The finalizer path only forwards to the base.
                base.Dispose(false);
            }
        }

        #endregion
    }
}
