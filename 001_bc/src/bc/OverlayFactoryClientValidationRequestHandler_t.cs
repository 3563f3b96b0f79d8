/*
 * Validation result: a success flag marshalled as one byte, plus the gcs service status.
 */
using gcs;
using System.Runtime.InteropServices;

namespace bc
{
    delegate void OverlayFactoryClientValidationRequestHandler_t( [MarshalAs(UnmanagedType.U1)] bool aSucceeded, ServiceStatus_t aServiceStatus );
}
