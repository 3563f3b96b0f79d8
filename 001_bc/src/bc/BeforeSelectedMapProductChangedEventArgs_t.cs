/*
 * Declares an event-pattern callback that takes a sender object and a before-change argument
 * object.
 */
namespace bc
{
	internal delegate void BeforeSelectedMapProductChangedEventHandler_t(object sender, BeforeSelectedMapProductChangedEventArgs_t e);

}
