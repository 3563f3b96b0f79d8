/*
 * Declares InvokeDelegate, a delegate type with no parameters and no result.
 */
namespace ah;

internal delegate void InvokeDelegate();
