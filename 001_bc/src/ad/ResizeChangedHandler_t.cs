/*
 * Declares a parameterless void delegate type used as a resize-change handler.
 */
namespace ad
{
    unsafe delegate void ResizeChangedHandler_t( );
}
