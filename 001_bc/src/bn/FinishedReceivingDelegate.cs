/*
 * Declares a parameterless callback type that returns nothing.
 */
namespace bn
{
    delegate void FinishedReceiving_t();
}
