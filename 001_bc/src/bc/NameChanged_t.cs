/*
 * Callback that passes the overlay name as a plain string.
 */
namespace bc
{
    delegate void NameChanged_t( string aOverlayName );
}
