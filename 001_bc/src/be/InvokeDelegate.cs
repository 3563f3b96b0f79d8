/*
 * Declares a parameterless void delegate named InvokeDelegate in namespace be.
 */
namespace be
{
    internal delegate void InvokeDelegate();
}
