/*
 * Defines a tool that does nothing except show an arrow cursor. Its register and unregister
 * overrides attach no handlers, so the overlay gets no tool input. A second class pairs an overlay
 * control with a mouse event as two public fields.
 */
using bc;
using clr = ClrWrapper;
using System.Windows.Forms;

using ClrWrapper;

namespace ar
{
	class NoneTool_t : Tool_t
	{
		public NoneTool_t()
		{
		}
		protected override void SetCursor(clr.ToolOverlayControl_t aControl)
		{
			aControl.Cursor = Cursors.Arrow;
		}
		protected override void RegisterHandlers(ClrWrapper.ToolOverlayControl_t aControl)
		{
		}
		protected override void UnregisterHandlers(ClrWrapper.ToolOverlayControl_t aControl)
		{
		}
	}

	class RightClickData_t
	{
		public clr.ToolOverlayControl_t mControl;
		public MouseEventArgs mMouseEvent;
	}
}
