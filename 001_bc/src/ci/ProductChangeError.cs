/*
 * Declares a void delegate type that receives one error message string.
 */
namespace ci;

internal delegate void ProductChangeErrorDelegate_t(string aErrorString);
