/*
 * Declares FinishedReceiving_t, a delegate type with no parameters and no result.
 */
namespace bv;

internal delegate void FinishedReceiving_t();
