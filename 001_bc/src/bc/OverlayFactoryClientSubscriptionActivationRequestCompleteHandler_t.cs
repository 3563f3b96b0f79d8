/*
 * Activation result: a success flag marshalled as one byte, the activation status, a native
 * pointer to the activated subscription info, and the service status.
 */
using System.Runtime.InteropServices;
using gcs;

namespace bc
{
    unsafe delegate void OverlayFactoryClientSubscriptionActivationRequestCompleteHandler_t( [MarshalAs(UnmanagedType.U1)] bool aSucceeded, OverlayFactoryClientIntf_t.SubscriptionActivationStatus_t aSubscriptionActivationStatus, BirdsEyeSubscriptionInfo_t *aActivatedSubscriptionInfo, ServiceStatus_t aServiceStatus );
}
