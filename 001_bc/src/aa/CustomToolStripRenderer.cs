using System.Windows.Forms;

namespace aa
{
    class CustomToolStripRenderer : ToolStripSystemRenderer
    {
        /// <summary>
        /// Left empty on purpose, so no border is drawn on the right side of the toolbar.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            // Do nothing so we don't render a border on the right side of the toolbar
        }

    }
}
