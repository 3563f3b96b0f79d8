/*
 * Sender-and-args callback whose arguments are ControlListEventArgs.
 */
namespace bc
{
    delegate void NotifyHandler( object sender, ControlListEventArgs e );
}
