/*
 * Declares two parameterless void callback types, named for the current Jnx and the next Jnx.
 */
namespace bg
{
    internal delegate void ProcessCurrentJnxDelegate_t();
    internal delegate void ProcessNextJnxDelegate_t();
}
