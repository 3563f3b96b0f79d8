using System.Windows.Forms;
using bc;

namespace bs
{
  /// <summary>
  /// A plain holder with public fields, none of which is checked or required.
  /// </summary>
  class RightClickData_t
  {
    public Panel mControl;
    public MouseEventArgs mMouseEvent;          //!< the event arguments for the MouseClick event 
    public ToolDomain_t mToolDomain;
  }	// RightClickData_t
}
