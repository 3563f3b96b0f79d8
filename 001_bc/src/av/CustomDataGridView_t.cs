using System.Windows.Forms;

namespace av
{
	/// <summary>
	/// This grid drops Return before the base class sees it. Every other key keeps the standard
	/// DataGridView handling.
	/// </summary>
	internal class CustomDataGridView_t : DataGridView
    {
        public CustomDataGridView_t()
        {
        }

        protected override void
        OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) {
                // The Return key causes an assertion in Windows Forms
                // ("Assertion failed: keyEvent is Handled"),
                // so Return keys are ignored.
            } else {
                base.OnKeyDown(e);
            }
        }
    }
}
