/*
 * DataGridView subclass whose OnKeyDown hands every key, Return included, to the base handler.
 */
using System.Windows.Forms;

namespace be {
    class CustomDataGridView_t: DataGridView {
         public CustomDataGridView_t() {}

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                base.OnKeyDown(e);
                return;
            }
            base.OnKeyDown(e);
        }
    }
}
