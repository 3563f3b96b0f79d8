/*
 * Turns a device selector (a unit id, a device id string, or a unique id) into a Predicate over
 * bc.Device_t. Each class keeps its criterion in a field, and Create hands back that instance's
 * Match bound as a delegate. The delegate keeps the instance alive for as long as the predicate is
 * held.
 */
using win;

using System;
using System.Runtime.InteropServices;

namespace ag {
    internal class DeviceUnitIdsMatchPredicate_t {
        public uint mDeviceUnitId;

        public unsafe DeviceUnitIdsMatchPredicate_t( uint* aDeviceUnitId ) {
            // The unit id is copied out of the pointer here, so the pointer only has to be valid
            // during construction.
            mDeviceUnitId = *aDeviceUnitId;

            return;
        }

        [return: MarshalAs( UnmanagedType.U1 )]
        public bool Match( bc.Device_t aDevice ) {
            bool theMatch;

            // A device with no unit id never matches, even if mDeviceUnitId is zero.
            if ( aDevice.HasUnitId ) theMatch = aDevice.UnitId() == mDeviceUnitId;
            else theMatch = false;

            return theMatch;
        }

        public static unsafe Predicate<bc.Device_t> Create( uint* aDeviceUnitId ) {
            // The returned delegate is the only reference to the new instance.
            return new DeviceUnitIdsMatchPredicate_t( aDeviceUnitId ).Match;
        }
    }

    internal class DeviceIdsMatchPredicate_t {
        public string mDeviceId;

        public DeviceIdsMatchPredicate_t( string aDeviceId ) {
            mDeviceId = aDeviceId;

            return;
        }

        [return: MarshalAs( UnmanagedType.U1 )]
        public bool Match( bc.Device_t aDevice ) {
            // The comparison ignores case under the current culture, so "usb" and "USB" match. A
            // null mDeviceId never matches.
            return aDevice.DeviceId.Equals( mDeviceId, StringComparison.CurrentCultureIgnoreCase );
        }

        public static Predicate<bc.Device_t> Create( string aDeviceId ) {
            return new DeviceIdsMatchPredicate_t( aDeviceId ).Match;
        }
    }

    internal partial class MassStorageDeviceMatchPredicate_t : IDisposable {
        public readonly clr.tq mUniqueId;

        public static unsafe Predicate<bc.Device_t> Create( UniqueDeviceId_t* aUniqueId ) {
            // Create builds the instance from the unique id and returns only its Match as the
            // predicate.
            return new MassStorageDeviceMatchPredicate_t( aUniqueId ).Match;
        }

        public void Destroy() {
            return;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( [MarshalAs( UnmanagedType.U1 )] bool aDisposing ) {
            if ( aDisposing ) {
                try {
                } finally {
                    // Disposing releases the owned mUniqueId; Destroy above does nothing.
                    mUniqueId.Dispose();
                }
            }
            return;
        }

        public void Dispose() {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            return;
        }
    }
}
