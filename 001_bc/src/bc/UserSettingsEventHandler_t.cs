/*
 * Parameterless callback; no settings are passed to the handler.
 */
namespace bc
{
    delegate void UserSettingsEventHandler_t();
}
