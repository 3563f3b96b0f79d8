using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The search box above the folder data list.
	/// </summary>
	internal class DataSearchControl_t : ToolStrip
	{
	}
}
