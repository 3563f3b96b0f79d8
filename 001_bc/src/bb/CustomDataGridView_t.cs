/*
 * DataGridView subclass whose key-down override hands every key, Return included, to the base
 * handling.
 */
using System.Reflection;
using System.Windows.Forms;

namespace bb
{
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
