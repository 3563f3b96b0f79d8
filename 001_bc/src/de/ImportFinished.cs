/*
 * Declares FinishedReceiving_t, a parameterless void delegate type, in namespace de.
 */
namespace de
{
    internal delegate void FinishedReceiving_t();
} // de
