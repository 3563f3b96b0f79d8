/*
 * Declares a parameterless void delegate named InvokeDelegate in namespace bm.
 */
namespace bm
{
    internal delegate void InvokeDelegate();
}
