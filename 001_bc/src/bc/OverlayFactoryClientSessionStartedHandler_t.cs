/*
 * Session-start callback that carries only the gcs service status.
 */
namespace bc
{
    delegate void OverlayFactoryClientSessionStartedHandler_t( gcs.ServiceStatus_t aServiceStatus );
}
