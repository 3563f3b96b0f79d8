/*
 * Tile metadata callback that carries only the gcs service status.
 */
namespace bc
{
    delegate void OverlayFactoryClientTileMetaDataRequestHandler_t( gcs.ServiceStatus_t aServiceStatus );
}
