/*
 * Gives one lazily created, process-wide listener that exposes an events interface and hands out
 * counted copies of the current flight status request. Disposing it releases its own request
 * handle.
 */
using System;

namespace bc
{
    // A flight status listener object.
    internal class FlightStatusListener_t: IDisposable
    {
        // Public properties.
        #region Public properties
        // Singleton.
        public static FlightStatusListener_t Instance
        {
            get
            {
                // Double-checked locking: the outer check skips the lock once the instance exists,
                // and the inner check stops two threads that both saw null from creating two
                // instances.
                if (mInstance == null)
                {
                    lock (mSyncLock)
                    {
                        if (mInstance == null)
                        {
                            mInstance = new FlightStatusListener_t();
                        }
                    }
                }
                return mInstance;
            }
        }

        // Events interface 
        public FlightStatusListenerEventsIntf_t Events
        {
            get
            {
                return mEvents;
            }
        }

        // Get the current flight request.
        [System.Runtime.CompilerServices.SpecialName]
        public void get_CurrentFlightRequest(ref NativeInterop.FlightStatusRequestHandle aRequest)
        {
            // The copy constructor copies the native pointer and increments its reference count,
            // so the caller holds its own reference and should dispose it. Any handle already in
            // aRequest is overwritten here without being disposed.
            aRequest = new NativeInterop.FlightStatusRequestHandle(mCurrentFlightRequest);
        }


        #endregion

        // Private functions
        #region Private functions
        public void ReservedNoOp()
        {
        }

        // Destructor.
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool aDisposing)
        {
            // mInstance is not cleared here, so Instance keeps returning this object after it has
            // been disposed.
            if (aDisposing)
            {
                ((IDisposable)mCurrentFlightRequest).Dispose();
            }
        }


        // Dispose function.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        #endregion

        #region Private static variables
        /// <summary>
        /// This is the lock object used only while creating the singleton.
        /// </summary>
        private static readonly object mSyncLock = new object();
        private static FlightStatusListener_t mInstance;
        #endregion

        // Private variables.
        #region Private variables
        private FlightStatusListenerEventsIntf_t mEvents;
        private unsafe GeoServiceContracts.FlightStatusObserver_t* mObserver;
        private unsafe GeoServiceContracts.AirportTable_t* mAirportTable;
        private unsafe Standard.AirlineMap* mAirlines;
        private readonly NativeInterop.FlightStatusRequestHandle mCurrentFlightRequest;
        private bool mIsInitialized;
        #endregion
    }
}
