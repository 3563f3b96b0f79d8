/*
 * Builds Predicate<bc.Device_t> delegates that pick out a device by unit id, by device id string
 * or by a unique device id. Each Create method stores the search value in a new instance and
 * returns a delegate bound to that instance's Match, so the delegate keeps the instance alive.
 * Each search value is copied at construction, so the caller's pointer does not need to outlive
 * Create.
 */
using System;
using std;

namespace Predicates
{
    class DeviceUnitIdsMatchPredicate_t
    {
        public uint mDeviceUnitId;

        public unsafe DeviceUnitIdsMatchPredicate_t(uint* aDeviceUnitId)
        {
            mDeviceUnitId = (uint)(*aDeviceUnitId);
        }

        public unsafe bool Match(bc.Device_t aDevice)
        {
            bool matches = false;
            // A device without a unit id never matches, whatever mDeviceUnitId holds.
            if (aDevice.HasUnitId)
            {
                matches = aDevice.UnitId() == mDeviceUnitId;
            }
            return matches;
        }

        public static unsafe Predicate<bc.Device_t> Create(uint* aDeviceUnitId)
        {
            Predicate<bc.Device_t> predicate = new Predicate<bc.Device_t>(new DeviceUnitIdsMatchPredicate_t(aDeviceUnitId).Match);
            return predicate;
        }
    }

    
    class DeviceIdsMatchPredicate_t
    {
        public string mDeviceId;

        public DeviceIdsMatchPredicate_t(string aDeviceId)
        {
            mDeviceId = aDeviceId;
        }

        public bool Match(bc.Device_t aDevice)
        {
            // Compares while ignoring case under the current culture. A null DeviceId on the
            // device throws, while a null mDeviceId just gives false.
            var result = aDevice.DeviceId.Equals(mDeviceId, System.StringComparison.CurrentCultureIgnoreCase);
            return result;
        }

        public static Predicate<bc.Device_t> Create(string aDeviceId)
        {
            Predicate<bc.Device_t> predicate = new Predicate<bc.Device_t>(new DeviceIdsMatchPredicate_t(aDeviceId).Match);
            return predicate;
        }
    }

    
    partial class MassStorageDeviceMatchPredicate_t : IDisposable
    {
        public readonly clr.xk mUniqueId = new clr.xk();

        /// <summary>
        /// Keeps its own copy of the id, so aUniqueId need only be valid during this call.
        /// </summary>
        public unsafe MassStorageDeviceMatchPredicate_t(win.UniqueDeviceId_t* aUniqueId)
        {
            Module1.CopyUniqueDeviceId(mUniqueId.op_MemberSelection(), aUniqueId);
        }

        public unsafe bool Match(bc.Device_t aDevice)
        {
            bool matches = false;
            // Both the device's id and the stored copy must pass the Module1.pvo check on the
            // member at byte offset 8; if either one fails, the device does not match.
            if (Module1.pvo((glo.hx*)((byte*)aDevice.UniqueDeviceId + 8)) && Module1.pvo((glo.hx*)((byte*)mUniqueId.op_MemberSelection() + 8)))
            {
                // The device matches when the first 16-bit values read from those two members are
                // equal.
                matches = *(ushort*)Module1.ayko(Module1.pve((glo.hx*)((byte*)aDevice.UniqueDeviceId + 8)), 0u) == *(ushort*)Module1.ayko(Module1.pve((glo.hx*)((byte*)mUniqueId.op_MemberSelection() + 8)), 0u);
            }
            return matches;
        }

        /// <summary>
        /// The instance behind the returned delegate is disposable but is not disposed here; it
        /// stays alive for as long as the predicate is referenced.
        /// </summary>
        public static unsafe Predicate<bc.Device_t> Create(win.UniqueDeviceId_t* aUniqueId)
        {
            Predicate<bc.Device_t> predicate = new Predicate<bc.Device_t>(new MassStorageDeviceMatchPredicate_t(aUniqueId).Match);
            return predicate;
        }

        #region IDisposable Members

        public void OnDispose()
        {
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    OnDispose();
                }
                finally
                {
                    ((IDisposable)mUniqueId).Dispose();
                }
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }

}
