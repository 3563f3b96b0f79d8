/*
 * Abstract display group for a device. Each Supports… property asks CapabilityExists, which reads
 * the virtual Capabilities list and asks the native HasCapability, so a null list or a subclass
 * override changes all of them at once. A few features answer false here for subclasses to
 * override. The device keeps two native handles, one for the capability list and one for a 64-byte
 * copy of its unique id, and disposes them last in Dispose(true), after its progress control and
 * the base group. Devices sort by Class_t before the base group ordering applies.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace bc
{
    internal abstract partial class Device_t : DisplayGroup_t, DeviceIntf_t
    {
        /// <summary>
        /// Declaration order matters because CompareTo compares these values numerically, so eData
        /// (0) sorts before eMap (2) and eBaseStation (4) sorts last.
        /// </summary>
        public enum Class_t
        {
            eData,
            eAdventure,
            eMap,
            eUpdate,
            eBaseStation
        }

        /// <summary>
        /// Each subclass reports one Class_t value, which CompareTo uses as the primary sort key
        /// between two devices.
        /// </summary>
        public abstract Device_t.Class_t Class { get; }
        
        public virtual bool SupportsSendingGeotaggedPhotos
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return CapabilityExists(gdx.Capability_t.eSendGeotaggedPhotos);
            }
        }
        public virtual bool SupportsReceivingGeotaggedPhotos
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return CapabilityExists(gdx.Capability_t.eReceiveGeotaggedPhotos);
            }
        }
        public virtual bool SupportsReceivingSonarRecordings
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return CapabilityExists(gdx.Capability_t.eReceiveSonarRecordings);
            }
        } 
        public virtual bool SupportsReceivingKmlOverlays
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return CapabilityExists(gdx.Capability_t.eReceiveKmlOverlays);
            }
        }
        public virtual bool SupportsReceivingJnxOverlays
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return CapabilityExists(gdx.Capability_t.eReceiveJnxOverlays);
            }
        }

        public virtual bool SupportsLinkedPhotos
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return CapabilityExists(gdx.Capability_t.eLinkedPhotos);
            }
        }

        public virtual bool SupportsSendingTracks
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return CapabilityExists(gdx.Capability_t.eSendTracks);
            }
        }
        public virtual bool SupportsMapTransfer
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // True when either capability is present; eSendMapsToCard is checked only when
                // eSendMaps is absent.
                return CapabilityExists(gdx.Capability_t.eSendMaps) || CapabilityExists(gdx.Capability_t.eSendMapsToCard);
            }
        }
        public virtual bool SupportsReceiveAdventureLog
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return CapabilityExists(gdx.Capability_t.eReceiveAdventureLog);
            }
        }
        public virtual bool SupportsReceiveGeocacheVisits
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return CapabilityExists(gdx.Capability_t.eReceiveGeocacheVisits);
            }
        }
        public virtual bool SupportsSendingWaypoints
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return CapabilityExists(gdx.Capability_t.eSendWaypoints);
            }
        }

        public virtual bool SupportsUserDataSync
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return CapabilityExists(gdx.Capability_t.eUserDataSync);
            }
        }
        public virtual bool SupportsSendingFitLocations
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return CapabilityExists(gdx.Capability_t.eSendFitLocations);
            }
        }
        /// <summary>
        /// Here and for SupportsAddingFolders the base answers false without consulting the
        /// capability list, so a subclass must override to enable them.
        /// </summary>
        public virtual bool SupportsAdmFiles
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }
        public virtual bool SupportsAddingFolders
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Every Supports… property reads the list through this virtual getter, so overriding it
        /// changes what all of them report.
        /// </summary>
        public virtual unsafe Standard.CapabilityList* Capabilities
        {
            get
            {
                return NativeInterop.PointerHandle.op_PointerDereference(mCapabilities);
            }
            // The device takes ownership of the list; the one held before is freed.
            set
            {
                mCapabilities.Reset(value);
            }
        }
        public virtual unsafe win.UniqueDeviceId_t* UniqueDeviceId
        {
            get
            {
                return NativeInterop.UniqueDeviceIdHandle.op_PointerDereference(mUniqueDeviceId);
            }
            set
            {
                // Allocates 64 bytes of native storage for the copy. A null allocation is not
                // treated as an error here: null is handed on to Reset in place of a copy.
                void* memory = Module1.@new(64);
                win.UniqueDeviceId_t* uids;
                try
                {
                    if (memory != null)
                    {
                        // The pointer returned by CopyUniqueDeviceId, not memory itself, is what
                        // the handle later stores.
                        uids = Module1.CopyUniqueDeviceId((win.UniqueDeviceId_t*)memory, value);
                    }
                    else
                    {
                        uids = null;
                    }
                }
                catch
                {
                    // If the copy throws, the block has not yet been given to mUniqueDeviceId, so
                    // it is deleted here before the exception continues, and the previously held
                    // id stays in place.
                    Module1.delete(memory);
                    throw;
                }
                // The handle receives the new block only after the copy has succeeded.
                mUniqueDeviceId.Reset(uids);
            }
        }

        /// <summary>
        /// A subclass that can report an id overrides both this flag and UnitId; the two are not
        /// tied together here.
        /// </summary>
        public virtual bool HasUnitId
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }
        public virtual bool HasPartNumber
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }
        public virtual bool HasSoftwareVersion
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }
        /// <summary>
        /// The display name is kept apart from DeviceName. Renaming changes only mDisplayName, so
        /// Name and ToString, which returns DeviceName, can differ.
        /// </summary>
        public override string Name
        {
            get
            {
                return mDisplayName;
            }
        }
        /// <summary>
        /// A device that has no unit id, software version or part number (HasUnitId,
        /// HasSoftwareVersion, HasPartNumber false) answers 0 or an empty string.
        /// </summary>
        public virtual uint UnitId()
        {
            return 0;
        }

        public virtual ushort SoftwareVersion()
        {
            return 0;
        }

        public virtual string PartNumber()
        {
            return string.Empty;
        }

        public virtual string DeviceName
        {
            get
            {
                return mDeviceName;
            }
            set
            {
                mDeviceName = value;
            }
        }
        public virtual string ShortName
        {
            get
            {
                // A '(' at index 0, or no '(' at all (IndexOf gives 0 or -1), keeps the full name.
                // Otherwise the text before it is kept, so "Unit (USB)" gives "Unit " with its
                // trailing space.
                int num = mDeviceName.IndexOf('(');
                string result;
                if (num <= 0)
                {
                    result = mDeviceName;
                }
                else
                {
                    result = mDeviceName.Substring(0, num);
                }
                return result;
            }
        }
        public virtual string DeviceId
        {
            get
            {
                return mDeviceId;
            }
            set
            {
                mDeviceId = value;
            }
        }
        public virtual string ParentDeviceId
        {
            get
            {
                return mParentDeviceId;
            }
            set
            {
                mParentDeviceId = value;
            }
        }

        /// <summary>
        /// Sending to the device is allowed exactly when the device can receive data, a flag held
        /// in mCanReceiveData.
        /// </summary>
        public override bool CanSendDataTo
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return mCanReceiveData;
            }
        }
        /// <summary>
        /// The base device refuses editing, deletion, import, removal, rename, duplication and
        /// child creation. These override the abstract DisplayGroup_t permissions, so CanCut
        /// (remove or delete) is also false unless a subclass overrides one of them.
        /// </summary>
        public override bool CanEditData
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }
        public override bool CanDeleteData
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }
        public override bool CanImportData
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }
        public override bool CanRemoveData
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }
        public override bool CanDelete
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }
        public override bool CanRemove
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }
        public override bool CanRename
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }
        public override bool CanDuplicate
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }
        public override bool CanCreateChild
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// Two devices of different Class_t sort by that value, so an eData device comes before an
        /// eUpdate device whatever their names. The same class, or a non-device other, falls
        /// through to the base rules, which put info tags and list folders first and end with name
        /// order.
        /// </summary>
        public override int CompareTo(DisplayGroup_t aOther)
        {
            Device_t device = aOther as Device_t;
            if (device != null)
            {
                if (Class < device.Class)
                {
                    return -1;
                }
                if (Class > device.Class)
                {
                    return 1;
                }
            }
            return base.CompareTo(aOther);
        }
        public virtual void PrepareForDeletion()
        {
        }
        
        public enum IconType_t
        {
            eDefault,
            eFromDevice,
            eMassStorage,
            UsbGps,
            eRemovable,
            eDataCardProgrammer,
            eMap,
            Nuvi,
            eColorado,
            eChartplotter,
            eRecHandheld,
            eOregon,
            Zumo,
            eAdventure,
            eDorlerenCloud,
            eDorlerenCloudConflict,
            Virb,
            eWearable
        }
        
        public Device_t.IconType_t IconType
        {
            get
            {
                return mIconType;
            }
            set
            {
                mIconType = value;
            }
        }

        public virtual void Initialize()
        {
        }
        public virtual void AbortPendingTasks()
        {
        }
        public virtual bool HasPendingTransfersToDevice
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces the base "Type.Name" form with the device name, which a rename does not change.
        /// </summary>
        public override string ToString()
        {
            return DeviceName;
        }
        /// <summary>
        /// mDisplayName is set before the base call, so Name already returns the new value when the
        /// display group manager is told about the rename.
        /// </summary>
        public override void RenameAction(string aValue)
        {
            mDisplayName = aValue;
            base.RenameAction(aValue);
        }
        /// <summary>
        /// Unlike RenameAction, this sets the display name without telling the display group
        /// manager.
        /// </summary>
        public override void SetName(string aName)
        {
            mDisplayName = aName;
        }
        
        /// <summary>
        /// Whether the device's capability list names aCapability; a device without a list can
        /// do nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private unsafe bool CapabilityExists(gdx.Capability_t aCapability)
        {
            // Reads through the virtual getter, so a subclass override decides which list is
            // checked.
            Standard.CapabilityList* vCapabilities = Capabilities;
            return vCapabilities != null && Module1.HasCapability(vCapabilities, aCapability);
        }

        /// <summary>
        /// The device's own progress control goes with it.
        /// </summary>
        private void ReleaseDeviceResources()
        {
            // Nulling the field after Dispose keeps a second call from disposing the progress
            // control again.
            if (mProgressControl != null)
            {
                mProgressControl.Dispose();
                mProgressControl = null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Each step sits in the finally of the one before it. A throw from releasing the
            // progress control or from the base therefore still lets both native handles be
            // disposed, with the id handle going before the capability list.
            if (disposing)
            {
                try
                {
                    ReleaseDeviceResources();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        try
                        {
                            mUniqueDeviceId.Dispose();
                        }
                        finally
                        {
                            try
                            {
                                mCapabilities.Dispose();
                            }
                            finally
                            {
                            }
                        }
                    }
                }
            }
            else
            {
                // With disposing false only the base runs; this path neither touches nor releases
                // the native handles.
                base.Dispose(false);
            }
        }
        
        /// <summary>
        /// This field is separate from the base class's private field of the same name, which the
        /// public ProgressControl property returns; only this one is disposed by
        /// ReleaseDeviceResources.
        /// </summary>
        protected NativeInterop.ProgressControl_t mProgressControl;
        /// <summary>
        /// Read by CanSendDataTo; it stays false unless code sets it.
        /// </summary>
        protected bool mCanReceiveData;
        /// <summary>
        /// Backs Name and is set by RenameAction and SetName, independent of mDeviceName.
        /// </summary>
        protected string mDisplayName;
        /// <summary>
        /// Backs DeviceName, ShortName and ToString.
        /// </summary>
        private string mDeviceName;
        private string mDeviceId;
        private string mParentDeviceId;
        /// <summary>
        /// The capability-list handle is replaced through the Capabilities setter and disposed last
        /// in Dispose(true).
        /// </summary>
        private readonly NativeInterop.PointerHandle mCapabilities;
        private Device_t.IconType_t mIconType;
        private readonly NativeInterop.UniqueDeviceIdHandle mUniqueDeviceId;
    }
}
