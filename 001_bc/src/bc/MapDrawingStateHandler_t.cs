/*
 * Parameterless callback; no drawing state is passed to the handler.
 */
namespace bc
{
    delegate void MapDrawingStateHandler_t();
}
