/*
 * Declares the callback, taking a sender and ControlListEventArgs, that ControlListIntf uses for
 * its Broadcasted event.
 */
namespace bc
{
	internal delegate void BroadcastHandler(object sender, ControlListEventArgs e);
}
