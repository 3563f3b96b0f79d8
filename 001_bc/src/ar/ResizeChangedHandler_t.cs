/*
 * Parameterless void callback type; it passes no argument describing the size.
 */
namespace ar {

  internal delegate void ResizeChangedHandler_t();

}
