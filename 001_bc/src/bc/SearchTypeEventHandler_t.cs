/*
 * Sender-and-args callback carrying SearchTypeEventArgs_t.
 */
using bc;

namespace bc
{
    delegate void SearchTypeEventHandler_t( object aSender, SearchTypeEventArgs_t aArgs );
}
