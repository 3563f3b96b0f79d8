using System;

namespace NativeInterop
{
    // CLR wrapper class around RefCounter_t descendant objects - so that they can be used without the possibility of accidentally leaking memory or getting objects
    // being deleted from underneath us.
    internal partial class FlightStatusRequestHandle : IDisposable
    {
        // Private variables
        #region Private variables
        private unsafe GeoServiceContracts.FlightStatusSyncRequest_t* mPtr;
        #endregion

        // Constructors
        #region Constructors
        // Copy constructor.
        public unsafe FlightStatusRequestHandle(FlightStatusRequestHandle rhs)
        {
            // Sharing the pointer with another handle requires Init to add a reference, so each
            // handle releases its own count.
            mPtr = rhs.mPtr;
            Init();
        }

        // Construct from pointer.
        public unsafe FlightStatusRequestHandle(App.Core.FlightStatusRequest* p)
        {
            // The request is read as a pointer whose first field holds the native request pointer,
            // and that stored pointer is what gets counted.
            mPtr = *(GeoServiceContracts.FlightStatusSyncRequest_t**)p;
            Init();
        }

        // Default constructor.
        public unsafe FlightStatusRequestHandle()
        {
            // Init is skipped because a null pointer holds no reference.
            mPtr = null;
        }
        #endregion

        // Operators
        #region Operators
        // Assignment operators.
        [System.Runtime.CompilerServices.SpecialName]
        public unsafe FlightStatusRequestHandle op_Assign(App.Core.FlightStatusRequest* aPtr)
        {
            Set(*(GeoServiceContracts.FlightStatusSyncRequest_t**)aPtr);
            return this;
        }
        #endregion

        // Private methods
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
                ReleaseNativeResources();
            }
        }


        #endregion

        // Public functions
        #region Public functions
        // Get the native pointer.
        public unsafe GeoServiceContracts.FlightStatusSyncRequest_t* Get()
        {
            return mPtr;
        }

        // Set this pointer.
        public unsafe void Set(GeoServiceContracts.FlightStatusSyncRequest_t* aPtr)
        {
            GeoServiceContracts.FlightStatusSyncRequest_t* aOldPtr = mPtr;
            {
                // Assigning the pointer already held is a no-op; releasing first could free the
                // object before it is taken again.
                if ((void*)aOldPtr != (void*)aPtr)
                {
                    // Release the old pointer.

                    if (null != aOldPtr)
                    {
                        // The old reference is dropped before the new one is taken, so each handle
                        // holds at most one count.
                        Module1.ReleaseRefCounter((App.Core.RefCounter_t*)aOldPtr);
                    }

                    // Take a copy of the new, et voila!
                    mPtr = aPtr;
                    Init();
                }
            }

        }

        // Dispose function.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        #endregion

        // Private functions
        #region Private functions
        private unsafe void Init()
        {
            App.Core.RefCounter_t* aPtr = (App.Core.RefCounter_t*)mPtr;

            // Null is allowed and counts nothing, so an empty handle can be set and copied freely.
            if (null != aPtr)
            {
                ++aPtr->mRefCount;
            }

        }


        #endregion
    }
}
