/*
 * Declares a callback that receives Windows Forms label-edit arguments, which carry the edited
 * label text and a CancelEdit flag.
 */
namespace bc
{
	internal delegate void AreaAvoidancesNameChangeHandler_t(System.Windows.Forms.LabelEditEventArgs e);
}
