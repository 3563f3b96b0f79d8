/*
 * Parameterless callback that carries no connection status value.
 */
namespace bc
{
    delegate void OverlayFactoryClientConnectionStatusHandler_t( );
}
