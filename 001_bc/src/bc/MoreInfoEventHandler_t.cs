/*
 * Event-style callback that carries the sender and a FindResult_t.
 */
namespace bc
{
    delegate void MoreInfoEventHandler_t( object aSender, FindResult_t aResult );
}
