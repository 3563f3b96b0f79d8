/*
 * Subclasses DataGridView and overrides key-down handling, yet every key, Enter included, goes to
 * the base handler.
 */
using System.Windows.Forms;

namespace ab
{
  class CustomDataGridView_t : DataGridView
  {
    public CustomDataGridView_t()
      : base()
    {

    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Enter)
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
