/*
 * Tool that registers no handlers and only sets an arrow cursor.
 */
using System.Windows.Forms;

namespace bi
{
	class NoneTool_t : bc.Tool_t
	{
		public NoneTool_t()
		{
		}
		protected override void RegisterHandlers(Panel aPanel)
		{
		}
		protected override void UnregisterHandlers(Panel aPanel)
		{
		}
		protected override void SetCursor(Panel aControl)
		{
			aControl.Cursor = Cursors.Arrow;
		}
	}
}
