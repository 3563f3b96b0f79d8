/*
 * Pairs a panel with a mouse event; both public fields start null until a caller sets them.
 */
using System.Windows.Forms;
using Microsoft.VisualC;

namespace ba
{
	internal class RightClickData_t
	{
		public Panel mControl;
		public MouseEventArgs mMouseEvent;
		public RightClickData_t()
		{
		}
	}
}
