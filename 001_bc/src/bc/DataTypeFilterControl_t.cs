using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The data type filter bar above the folder data list.
	/// </summary>
	internal class DataTypeFilterControl_t : ToolStrip
	{
	}
}
