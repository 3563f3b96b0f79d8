/*
 * Declares FinishedReceiving_t, a parameterless void delegate type, in namespace ca.
 */
namespace ca
{
    internal delegate void FinishedReceiving_t();
} // ca
