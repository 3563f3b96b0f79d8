/*
 * Parameterless callback; the units are not passed to the handler.
 */
namespace bc
{
    delegate void UnitsUpdatedHandler_t();
}
