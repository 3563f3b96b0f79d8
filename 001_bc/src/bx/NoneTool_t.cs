/*
 * A Tool_t that hooks no handlers onto the panel and only sets its cursor to the arrow.
 */
#region

using System.Windows.Forms;
using bc;

#endregion

namespace bc;

internal class NoneTool_t : Tool_t
{
	public NoneTool_t()
	{
	}

	protected override void RegisterHandlers(Panel aControl)
	{
	}

	protected override void UnregisterHandlers(Panel aControl)
	{
	}

	protected override void SetCursor(Panel aControl)
	{
		aControl.Cursor = Cursors.Arrow;
	}
}
