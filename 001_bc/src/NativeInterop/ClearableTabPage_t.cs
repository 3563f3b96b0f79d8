using System.Windows.Forms;

namespace NativeInterop
{
	/// <summary>
	/// Tab page that the page manager clears when it takes the page out of its tab control for
	/// good; pages that hold bindings or registrations drop them in ClearControl.
	/// </summary>
	internal class ClearableTabPage_t : TabPage
	{
		public virtual void ClearControl()
		{
		}
	}
}
