/*
 * Defines a tool that attaches no handlers to the panel and only sets the arrow cursor, plus a
 * holder for a right-click's panel and mouse event.
 */
using System.Windows.Forms;
using bc;

namespace az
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
            aControl.Cursor = Cursors.Arrow;
        }
    }

    /// <summary>
    /// Both fields start null and must be filled in by whoever records the click.
    /// </summary>
    internal class RightClickData_t
    {
        public Panel mControl;
        public MouseEventArgs mMouseEvent;
        public RightClickData_t()
        {
            mControl = default(Panel);
            mMouseEvent = default(MouseEventArgs);
        }
    }
}
