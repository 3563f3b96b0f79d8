using System;

namespace NativeInterop
{
    // CLR wrapper class around FlightNode_t - so that it can be used without the possibility of accidentally leaking memory or getting objects
    // being deleted from underneath us.
    internal unsafe partial class FlightNodeHandle : IDisposable
    {
        #region Private variables
        /// <summary>
        /// Set to the all-ones address, a value no real object takes, which marks a handle as
        /// already finalized.
        /// </summary>
        private static void* mcFinalizedPtr;
        private GeoServiceContracts.FlightNode_t* mPtr;
        #endregion

        #region Constructors
        // Constructor, trackable object needs to be of a pointer type.
        public FlightNodeHandle(GeoServiceContracts.FlightNode_t* p)
        {
            // No reference is added here; the handle takes the pointer exactly as given.
            mPtr = p;
        }

        static FlightNodeHandle()
        {
            mcFinalizedPtr = new IntPtr(-1).ToPointer();
        }
        #endregion

        #region Private methods
        // Destructor.
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                DisposeManagedResources();
            }
            else
            {
                // Native resources are released only on the finalizer path; explicit disposal goes
                // through the managed cleanup instead.
                ReleaseNativeResources();
            }

        }


        #endregion

        // Public functions
        #region Public functions

        // Dispose function.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        #endregion
    }
}
