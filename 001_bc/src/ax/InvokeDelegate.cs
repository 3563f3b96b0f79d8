/*
 * Declares a parameterless void delegate named InvokeDelegate in namespace ae.
 */
namespace ae
{
    internal delegate void InvokeDelegate();
}
