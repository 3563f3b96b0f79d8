/*
 * Wraps a pointer to a native data provider and forwards queries and change notifications to it.
 * The pointer stored by the constructor is passed as the first argument of each Module1 call.
 * Dispose() runs the Release path and then stops finalization. Reset() hands a null pointer to the
 * pointer-taking Reset overload.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace NativeInterop
{
    internal partial class DataProviderHandle : IDisposable
    {
        private unsafe Native.AddressFindComponentDataProvider_t* mPtr;

        private static unsafe void* mcFinalizedPtr;

        public unsafe DataProviderHandle(Native.AddressFindComponentDataProvider_t* p)
        {
            this.mPtr = p;
        }

        public unsafe void Reset()
        {
            // Passing null selects the Reset overload that takes a pointer.
            this.Reset(null);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // A true argument runs Release, and a false argument runs ReleaseFinalized.
            if (disposing)
            {
                this.Release();
            }
            else
            {
                this.ReleaseFinalized();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Skipped when the release throws, so finalization then stays registered.
            GC.SuppressFinalize(this);
        }

        // The provider's queries and notifications are answered by the native address finder.
        public unsafe bool IncludesAddressSearchTypePostalCode() { return Module1.IncludesAddressSearchTypePostalCode(mPtr); }
        public unsafe bool IncludesAddressSearchTypeIntersection() { return Module1.IncludesAddressSearchTypeIntersection(mPtr); }
        public unsafe bool fnd_GetIsGeolytixDataProvider() { return Module1.fnd_GetIsGeolytixDataProvider(mPtr); }
        public unsafe bool fnd_GetIsMapMarkerDataProvider() { return Module1.fnd_GetIsMapMarkerDataProvider(mPtr); }
        /// <summary>
        /// Each notification passes the held pointer and its argument through unchanged, and no
        /// argument is checked for null here.
        /// </summary>
        public unsafe void HandleProductChanged(uint aProductId) { Module1.HandleProductChanged(mPtr, aProductId); }
        public unsafe void HandleNearestPointChanged(geo.Position_t* aPosition) { Module1.HandleNearestPointChanged(mPtr, aPosition); }
        public unsafe void HandleCityChanged(Native.AddressFindComponentBase_t* aCity) { Module1.HandleCityChanged(mPtr, aCity); }
        public unsafe void HandleStateChanged(Native.AddressFindComponentBase_t* aState) { Module1.HandleStateChanged(mPtr, aState); }
        public unsafe void HandleCountryChanged(Native.AddressFindComponentBase_t* aCountry) { Module1.HandleCountryChanged(mPtr, aCountry); }

        static unsafe DataProviderHandle()
        {
            // Runs once before the type is first used and gives the shared static field the
            // address value -1.
            DataProviderHandle.mcFinalizedPtr = (void*)-1;
        }
    }

}
