using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Common base of the program's dialogs and forms: a form given an owner belongs to it and
	/// opens centred on it.
	/// </summary>
	internal class BaseAppForm_t : Form
	{
		public BaseAppForm_t()
		{
			StartPosition = FormStartPosition.CenterParent;
		}

		public BaseAppForm_t(Form aOwner) : this()
		{
			Owner = aOwner;
		}
	}
}
