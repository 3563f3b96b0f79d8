/*
 * Exchange result: a success flag marshalled as one byte, plus the service status.
 */
using System.Runtime.InteropServices;
using gcs;

namespace bc
{
    delegate void OverlayFactoryClientUnitExchangeRequestHandler_t( [MarshalAs(UnmanagedType.U1)] bool aSucceeded, gcs.ServiceStatus_t aServiceStatus );
}
