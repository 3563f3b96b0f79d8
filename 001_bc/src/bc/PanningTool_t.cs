using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Base of the map tools that work with the mouse on the map; the derived tools call the
	/// base registration before hooking their own handlers.
	/// </summary>
	internal abstract class PanningTool_t : Tool_t
	{
		protected override void RegisterHandlers(Panel aControl)
		{
		}

		protected override void UnregisterHandlers(Panel aControl)
		{
		}
	}
}
