/*
 * Declares FinishedReceiving_t, a delegate type with no parameters and no result.
 */
namespace ct;

internal delegate void FinishedReceiving_t();
