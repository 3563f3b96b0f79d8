/*
 * A tool that registers no handlers and shows the arrow cursor, plus a holder pairing an overlay
 * control with the mouse event of a right click.
 */
using bc;
using clr;
using System.Windows.Forms;

using br;

namespace az
{
  class NoneTool_t : Tool_t
  {
    public NoneTool_t()
      : base()
    {
    }
    /// <summary>
    /// Both handler overrides are empty, so this tool attaches nothing to the overlay control.
    /// </summary>
    protected override void RegisterHandlers(ToolOverlayControl_t a)
    {

    }

    protected override void UnregisterHandlers(ToolOverlayControl_t a)
    {

    }

    protected override void SetCursor(ToolOverlayControl_t aControl)
    {
      aControl.Cursor = Cursors.Arrow;
    }
  }

  class RightClickData_t
  {
    public ToolOverlayControl_t mControl;
    public MouseEventArgs mMouseEvent;

    public RightClickData_t()
    {

    }
  }

}
