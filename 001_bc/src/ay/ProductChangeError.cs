/*
 * Declares a void delegate type taking a single error message string.
 */
namespace ay
{
    internal delegate void ProductChangeErrorDelegate_t(string aErrorString);
}
