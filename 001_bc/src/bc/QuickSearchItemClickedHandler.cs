/*
 * Click callback that carries the sender and the clicked ScoredResult_t.
 */
namespace bc
{
    delegate void QuickSearchItemClickedHandler( object aSender, ScoredResult_t aResult );
}
