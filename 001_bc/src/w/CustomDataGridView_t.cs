/*
 * A DataGridView subclass that overrides key handling, but both branches pass Return and every
 * other key to the base handler, so it behaves like a plain DataGridView.
 */
using System.Reflection;
using System.Windows.Forms;

namespace w
{
    /// <summary>
    /// Marks Item as the default member for reflection and late-bound calls.
    /// </summary>
    [DefaultMember("Item")]
    internal class CustomDataGridView_t : DataGridView
    {
        public CustomDataGridView_t()
        {
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                base.OnKeyDown(e);
            }
            else
            {
                base.OnKeyDown(e);
            }
        }
    }
}
