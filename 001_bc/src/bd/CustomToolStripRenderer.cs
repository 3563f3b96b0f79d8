/*
 * System-style tool strip renderer whose empty border override draws no border.
 */
using System.Windows.Forms;

namespace bd
{
   class CustomToolStripRenderer : ToolStripSystemRenderer
   {
   protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs A_0)
   {
   }
   }
}
