/*
 * Declares a parameterless callback type that returns nothing.
 */
namespace an
{
    delegate void FinishedReceiving_t();
}
