/*
 * A DataGridView whose OnKeyDown hands Return and every other key alike to the base handler.
 */
#region

using System.Reflection;
using System.Windows.Forms;

#endregion

namespace cx;

[DefaultMember("Item")]
internal class CustomDataGridView_t : DataGridView
{
	public CustomDataGridView_t()
	{
	}

	protected override void OnKeyDown(KeyEventArgs e)
	{
		if (e.KeyCode != Keys.Return)
		{
			base.OnKeyDown(e);
		}
		else
		{
			base.OnKeyDown(e);
		}
	}
}
