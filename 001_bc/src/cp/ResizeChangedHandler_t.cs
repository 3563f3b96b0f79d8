/*
 * Declares ResizeChangedHandler_t, a delegate type with no parameters and no result.
 */
namespace cp;

internal delegate void ResizeChangedHandler_t();
