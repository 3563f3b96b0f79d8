/*
 * Declares FinishedReceiving_t, a parameterless void delegate type, in namespace dc.
 */
namespace dc
{
    internal delegate void FinishedReceiving_t();
} // dc
