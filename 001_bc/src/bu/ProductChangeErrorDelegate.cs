/*
 * Declares a void callback type that takes one error string.
 */
namespace bu
{
    delegate void ProductChangeErrorDelegate_t(string aErrorString);
}
