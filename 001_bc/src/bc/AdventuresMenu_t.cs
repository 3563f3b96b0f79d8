using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The Adventures menu of the main menu strip.
	/// </summary>
	internal class AdventuresMenu_t : ToolStripMenuItem
	{
	}
}
