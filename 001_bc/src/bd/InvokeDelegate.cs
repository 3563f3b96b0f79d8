/*
 * Declares a parameterless void delegate named InvokeDelegate in namespace bd.
 */
namespace bd
{
    internal delegate void InvokeDelegate();
}
