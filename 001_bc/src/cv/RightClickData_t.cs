/*
 * Carries a panel, its mouse event and a tool domain together.
 */
using bc;
using System.Windows.Forms;

namespace cv
{

	internal class RightClickData_t
	{

		public Panel mControl;
		public MouseEventArgs mMouseEvent;
		public ToolDomain_t mToolDomain;
	}
}
