/*
 * Declares FinishedReceiving_t, a delegate type with no parameters and no result.
 */
namespace q;

internal delegate void FinishedReceiving_t();
