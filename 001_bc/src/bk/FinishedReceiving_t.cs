/*
 * Declares FinishedReceiving_t, a delegate type with no parameters and no result.
 */
namespace bk;

internal delegate void FinishedReceiving_t();
