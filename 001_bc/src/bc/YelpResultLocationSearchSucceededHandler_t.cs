/*
 * Success callback that carries the sender and the found PositionTag_t location.
 */
namespace bc
{
    delegate void YelpResultLocationSearchSucceededHandler_t( object aSender, bc.PositionTag_t aLocation );
}
