/*
 * Sender-and-args callback carrying SelectedResultChangedEventArgs_t.
 */
namespace bc
{
    delegate void SelectedResultChangedEventHandler_t( object aSender, SelectedResultChangedEventArgs_t aArgs );
}
