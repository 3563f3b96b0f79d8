/*
 * Owns a pointer to a native bc.EndPoints_t and releases it through the dispose pattern. An
 * explicit Dispose runs OnDispose and then cancels finalization, while the finalizer runs
 * OnFinalize instead. A Dispose call that completes therefore keeps OnFinalize from running later
 * for the same instance.
 */
using System;
using System.Runtime.ExceptionServices;

namespace NativeInterop
{
    /// <summary>
    /// Owning wrapper around native track end points.
    /// </summary>
    internal partial class EndPointsWrapper : IDisposable
    {
        /// <summary>
        /// Set once, to the all-ones address (void*)(-1), which is distinct from null.
        /// </summary>
        private static unsafe void* mcFinalizedPtr;

        private unsafe bc.EndPoints_t* mPtr;

        static unsafe EndPointsWrapper()
        {
            mcFinalizedPtr = (void*)(-1);
        }

        /// <summary>
        /// The pointer is stored as given, with no null check.
        /// </summary>
        public unsafe EndPointsWrapper(bc.EndPoints_t* p)
        {
            mPtr = p;
        }

        ~EndPointsWrapper()
        {
            Dispose(false);
        }

        public unsafe void Reset()
        {
            // Passes null to the pointer overload of Reset.
            Reset(null);
        }

        public void Dispose()
        {
            Dispose(true);
            // This runs only after Dispose(true) returns, so if OnDispose throws, the finalizer
            // stays registered and will still call OnFinalize.
            GC.SuppressFinalize(this);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                OnDispose();
            }
            else
            {
                OnFinalize();
            }
        }
    }
}
