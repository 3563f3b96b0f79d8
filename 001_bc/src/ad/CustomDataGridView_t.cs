/*
 * DataGridView subclass whose key handling passes every key, Return included, straight to the base
 * grid's OnKeyDown.
 */
namespace ad {
    using System.Windows.Forms;

    [global::System.Reflection.DefaultMember("Item")]
    internal class CustomDataGridView_t : System.Windows.Forms.DataGridView {
        public CustomDataGridView_t() {
        }

        protected override void OnKeyDown(KeyEventArgs e) {
            if(e.KeyCode == Keys.Return) {
                base.OnKeyDown(e);
            }
            else {
                base.OnKeyDown(e);
            }
        }
    }
}
