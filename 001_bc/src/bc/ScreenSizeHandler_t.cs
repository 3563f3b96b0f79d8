/*
 * Parameterless callback; no size value is passed to the handler.
 */
namespace bc
{
    delegate void ScreenSizeHandler_t();
}
