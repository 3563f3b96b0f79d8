/*
 * Completion callback that carries only the gcs service status.
 */
namespace bc
{
    delegate void OverlayFactoryClientProviderMetadataRequestCompleteHandler_t( gcs.ServiceStatus_t  aServiceStatus );
}
