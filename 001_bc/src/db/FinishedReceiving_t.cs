/*
 * Declares FinishedReceiving_t, a delegate type with no parameters and no result.
 */
namespace db;

internal delegate void FinishedReceiving_t();
