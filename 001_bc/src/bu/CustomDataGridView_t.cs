/*
 * Grid view whose OnKeyDown drops Return presses before base handling and passes every other key
 * to the base.
 */
using System.Reflection;
using System.Windows.Forms;

namespace bu
{
	[DefaultMember("Item")]
	class CustomDataGridView_t : DataGridView
	{
		public CustomDataGridView_t()
		{
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			switch (e.KeyCode) {
			case (Keys.Return):
				break;
			default:
				base.OnKeyDown(e);
				break;
			}
			return;
		}
	}
}
