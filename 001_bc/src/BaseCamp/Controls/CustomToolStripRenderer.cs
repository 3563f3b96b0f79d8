/*
 * Uses the system tool strip look but, through an empty border override, draws no tool strip
 * border.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace BaseCamp.Controls
{
    internal class CustomToolStripRenderer : ToolStripSystemRenderer
    {
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }
    }
}
