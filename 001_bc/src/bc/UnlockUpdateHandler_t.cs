/*
 * Parameterless callback carrying no arguments.
 */
namespace bc
{
    delegate void UnlockUpdateHandler_t();
}
