/*
 * Declares Delegate_t, a delegate type with no parameters and no result.
 */
namespace bf;

internal delegate void Delegate_t();
