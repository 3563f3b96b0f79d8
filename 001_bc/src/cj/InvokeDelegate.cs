/*
 * Declares a parameterless void delegate named InvokeDelegate in namespace db.
 */
namespace db
{
    internal delegate void InvokeDelegate();
}
