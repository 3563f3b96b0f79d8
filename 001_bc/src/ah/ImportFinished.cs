/*
 * Declares FinishedReceiving_t, a parameterless void delegate type, in namespace ah.
 */
namespace ah
{
    internal delegate void FinishedReceiving_t();
} // ah
