using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Base of the map tools that work with the mouse on the map; the derived tools call the
	/// base registration before hooking their own handlers. A right click on the map opens the
	/// tool belt's menu for the map tools, in the tools whose right button does nothing else.
	/// </summary>
	internal abstract class PanningTool_t : Tool_t
	{
		protected override void RegisterHandlers(Panel aControl)
		{
			aControl.MouseUp += new MouseEventHandler(HandleMenuMouseUp);
		}

		protected override void UnregisterHandlers(Panel aControl)
		{
			aControl.MouseUp -= new MouseEventHandler(HandleMenuMouseUp);
		}

		/// <summary>
		/// Whether the right button opens the map's menu (the zoom tool zooms out on it).
		/// </summary>
		protected virtual bool RightClickShowsMenu()
		{
			return true;
		}

		private void HandleMenuMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right && IsSelected() && !IsInhibited((Panel)sender) && RightClickShowsMenu())
			{
				Module1.GetMapToolController().ShowMenu((Panel)sender, e, ToolDomain_t.kMapTools);
			}
		}
	}
}
