/*
 * Declares a parameterless void delegate named InvokeDelegate in namespace bc.
 */
namespace bc
{
    internal delegate void InvokeDelegate();
}
