/*
 * Refund result: a success flag marshalled as one byte, a pointer to the new credit balance, and
 * the service status.
 */
using System.Runtime.InteropServices;
using gcs;
using App.Core;

namespace bc
{
    unsafe delegate void OverlayFactoryClientRefundRequestHandler_t( [MarshalAs(UnmanagedType.U1)] bool aSucceeded, CreditBalance *aNewCreditBalanceSqKm, ServiceStatus_t aServiceStatus );
}
