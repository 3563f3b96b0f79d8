/*
 * List result: the activation status, a native pointer to the subscription info list, and the
 * service status.
 */
using gcs;

namespace bc
{
    unsafe delegate void OverlayFactoryClientSubscriptionListRequestCompleteHandler_t( OverlayFactoryClientIntf_t.SubscriptionActivationStatus_t aSubscriptionActivationStatus, Standard.SubscriptionInfoList *aSubscriptionInfos, ServiceStatus_t aServiceStatus );
}
