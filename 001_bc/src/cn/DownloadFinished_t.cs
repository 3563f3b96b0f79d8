/*
 * Declares a parameterless void delegate type named FinishedReceiving_t in this namespace.
 */
namespace cn
{
    unsafe delegate void FinishedReceiving_t( );
}
