/*
 * System tool strip renderer whose empty override draws no border.
 */
using System.Windows.Forms;

namespace ch
{
	class CustomToolStripRenderer : ToolStripSystemRenderer
	{
		protected override void OnRenderToolStripBorder(System.Windows.Forms.ToolStripRenderEventArgs e)
		{
		}
	}
}
