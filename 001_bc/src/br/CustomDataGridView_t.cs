/*
 * A DataGridView subclass that overrides OnKeyDown, yet passes every key, Return included, to the
 * base handler unchanged.
 */
using System.Windows.Forms;

namespace br
{
    class CustomDataGridView_t : DataGridView
    {
        protected override void OnKeyDown( KeyEventArgs e )
        {
            if( e.KeyCode == Keys.Return )
            {
                base.OnKeyDown( e );
            }
            else
            {
                base.OnKeyDown( e );
            }
        }
    }
}
