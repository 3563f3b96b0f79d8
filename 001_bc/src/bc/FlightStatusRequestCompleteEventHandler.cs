/*
 * Callback for a finished flight-status request; aSuccess is marshalled as one byte.
 */
using System.Runtime.InteropServices;

using NativeInterop;
using App.Core;

namespace bc
{
    unsafe delegate void FlightStatusRequestCompleteEventHandler( FlightStatusRequest *aRequest, [MarshalAs(UnmanagedType.U1)] bool aSuccess );
}
