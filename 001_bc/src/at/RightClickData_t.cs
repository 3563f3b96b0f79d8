using System.Windows.Forms;

namespace at
{
	/// <summary>
	/// Every field starts null and must be set by whoever builds this; nothing here checks them
	/// before use.
	/// </summary>
	class RightClickData_t
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public RightClickData_t()
		{
		}

		/// <summary>
		/// Control associated with the right click.
		/// </summary>
		public System.Windows.Forms.Panel mControl;

		/// <summary>
		/// Context of the last click on a map
		/// </summary>
		public System.Windows.Forms.MouseEventArgs mMouseEvent;

		/// <summary>
		/// Holds the tool domain in effect in the map that the right
		/// click menu item came from.
		/// </summary>
		public bc.ToolDomain_t mToolDomain;
	}

}
