/*
 * Declares InvokeDelegate, a delegate type with no parameters and no result.
 */
namespace l;

internal delegate void InvokeDelegate();
