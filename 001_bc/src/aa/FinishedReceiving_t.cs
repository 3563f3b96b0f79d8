/*
 * Declares a parameterless void delegate type named FinishedReceiving_t.
 */
namespace aa
{
    unsafe delegate void FinishedReceiving_t( );
}
