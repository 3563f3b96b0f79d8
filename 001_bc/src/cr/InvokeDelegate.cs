/*
 * Declares InvokeDelegate, a delegate type with no parameters and no result.
 */
namespace cr;

internal delegate void InvokeDelegate();
