/*
 * Map-side view of an MTP unit. The constructor reads plug-and-play id, storage id, unit id and
 * software version from the media once through GetMtpDeviceIdentity and records the parent device
 * id, and the accessors return those stored values. Dispose keeps no resources of its own and
 * forwards to the base.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace bc
{
    unsafe internal class DorlerenMtpDeviceMap_t : MapDevice_t
    {
        string mPnpId;
        string mStorageId;
        uint mUnitId;
        ushort mSoftwareVersion;

        /// <summary>
        /// The map side of an MTP unit: the same identity as its data side, read from the media.
        /// </summary>
        public DorlerenMtpDeviceMap_t(NativeInterop.MtpRemovableMediaRef aPhysicalDevice, string aParentDeviceId)
        {
            string partNumber;
            // The part number comes back too, but it is only a local here and is not kept.
            Module1.GetMtpDeviceIdentity(aPhysicalDevice.Get(), out this.mPnpId, out this.mStorageId, out this.mUnitId, out this.mSoftwareVersion, out partNumber);
            this.ParentDeviceId = aParentDeviceId;
        }

        public string PnpId
        {
            get
            {
                return this.mPnpId;
            }
        }

        public string StorageId
        {
            get
            {
                return this.mStorageId;
            }
        }

        /// <summary>
        /// Always true, as the constructor always fills mUnitId through its out argument.
        /// </summary>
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

        /// <summary>
        /// Returns the unit id captured at construction; it is not read again from the media.
        /// </summary>
        public override uint UnitId()
        {
            return this.mUnitId;
        }

        public override ushort SoftwareVersion()
        {
            return this.mSoftwareVersion;
        }

        #region IDisposable

        [HandleProcessCorruptedStateExceptions]
        override protected void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // Both branches pass the same flag through.
            if (A_0)
            {
                base.Dispose(true);
            }
            else
            {
                base.Dispose(false);
            }
        }

        #endregion
    }
}
