/*
 * Declares a parameterless void delegate type named Delegate_t in this namespace.
 */
namespace j
{
    unsafe delegate void Delegate_t( );
}
