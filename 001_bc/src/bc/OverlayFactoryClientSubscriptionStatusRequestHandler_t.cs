/*
 * Status callback that carries only the gcs service status.
 */
namespace bc
{
    delegate void OverlayFactoryClientSubscriptionStatusRequestHandler_t( gcs.ServiceStatus_t aServiceStatus );
}
