/*
 * Sender-and-args callback carrying SearchTextChangedEventArgs_t.
 */
namespace bc
{
    delegate void SearchTextChangedEventHandler_t( object aSender, SearchTextChangedEventArgs_t aArgs );
}
