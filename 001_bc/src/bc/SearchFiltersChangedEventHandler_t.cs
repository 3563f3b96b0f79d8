/*
 * Sender-and-args callback carrying SearchFiltersChangedEventArgs_t.
 */
namespace bc
{
    delegate void SearchFiltersChangedEventHandler_t( object aSender, SearchFiltersChangedEventArgs_t aArgs );
}
