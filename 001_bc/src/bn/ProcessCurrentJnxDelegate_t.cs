/*
 * Declares ProcessCurrentJnxDelegate_t, a delegate type with no parameters and no result.
 */
namespace bn;

internal delegate void ProcessCurrentJnxDelegate_t();
