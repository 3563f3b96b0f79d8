/*
 * Tool that does nothing: it registers and unregisters no handlers on the panel and only sets the
 * arrow cursor.
 */
namespace j {
    using bc = global::bc;
    using System.Windows.Forms;

    internal class NoneTool_t : bc.Tool_t {
        public NoneTool_t() {
        }
        protected override void RegisterHandlers(System.Windows.Forms.Panel aControl) {
        }
        protected override void UnregisterHandlers(System.Windows.Forms.Panel aControl) {
        }
        protected override void SetCursor(System.Windows.Forms.Panel aControl) {
            aControl.Cursor = Cursors.Arrow;
        }
    }
}
