/*
 * A tool that attaches no handlers to the overlay control and only sets an arrow cursor.
 * RightClickData_t bundles an overlay control with the mouse event for a right click.
 */
using System.Windows.Forms;
using clr;

namespace bk
{
    class NoneTool_t : bc.Tool_t
    {
        public NoneTool_t ()
        {
        }

        /// <summary>
        /// This method is empty, so while this tool is active the overlay gets no input handlers
        /// from it.
        /// </summary>
        protected override void RegisterHandlers (ToolOverlayControl_t a)
        {
        }

        protected override void UnregisterHandlers (ToolOverlayControl_t a)
        {
        }

        protected override void SetCursor (ToolOverlayControl_t aControl)
        {
            aControl.Cursor = System.Windows.Forms.Cursors.Arrow;
        }
    }

    class RightClickData_t
    {
        public ToolOverlayControl_t mControl;
        public MouseEventArgs mMouseEvent;
    }
}
