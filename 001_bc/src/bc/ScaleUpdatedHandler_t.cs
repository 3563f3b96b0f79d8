/*
 * Parameterless callback; the new scale is not passed to the handler.
 */
namespace bc
{
    delegate void ScaleUpdatedHandler_t();
}
