/*
 * Parameterless callback, so the new geo settings are not passed to the handler.
 */
namespace bc
{
    delegate void GeoSettingsChangedHandler_t();
}
