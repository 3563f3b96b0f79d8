/*
 * Declares a parameterless callback type that returns nothing.
 */
namespace aa
{
    delegate void FinishedReceiving_t();
}
