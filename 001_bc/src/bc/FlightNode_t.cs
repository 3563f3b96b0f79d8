/*
 * Wraps a NativeInterop.FlightNodeHandle and passes out the native node pointer through the
 * handle's dereference operator. Disposing releases the handle, and ToString returns the stored
 * display string.
 */
using System;

namespace bc
{
    internal unsafe class FlightNode_t: IDisposable
    {
        // Get the native object.
        public GeoServiceContracts.FlightNode_t* GetFlightNode()
        {
            return NativeInterop.FlightNodeHandle.op_PointerDereference(mFlightNode);
        }

        // Get the display string.
        public override string ToString()
        {
            return mDisplayString;
        }

        public void ReservedHook()
        {
        }

        // Destructor.
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool aDisposing)
        {
            // Only the disposing path releases the handle; Dispose(false) does nothing.
            if (aDisposing)
            {
                ((IDisposable)mFlightNode).Dispose();
            }
        }


        // Dispose function.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Private variables.
        private readonly NativeInterop.FlightNodeHandle mFlightNode;
        private string mDisplayString;
    }

}
