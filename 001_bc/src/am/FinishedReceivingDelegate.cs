/*
 * Declares a parameterless callback type that returns nothing.
 */
namespace am
{
    delegate void FinishedReceiving_t();
}
