/*
 * Declares two parameterless void delegates, one for the current Jnx and one for the next.
 */
namespace co
{
    unsafe delegate void ProcessCurrentJnxDelegate_t();
    unsafe delegate void ProcessNextJnxDelegate_t();
}
