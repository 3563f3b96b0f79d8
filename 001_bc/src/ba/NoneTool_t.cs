/*
 * Tool that attaches no handlers to its panel and only sets the panel's cursor to the arrow.
 */
using System.Windows.Forms;
using Microsoft.VisualC;
using bc;

namespace ba
{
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
            Cursor theCursor = Cursors.Arrow;
            aControl.Cursor = theCursor;
		}
	}
}
