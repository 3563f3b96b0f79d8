using System;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The adventure mode forms and the minimized form tray follow their parent control and owner
	/// (moved or resized, they place themselves again); on release they stop following both.
	/// </summary>
	internal static class ParentFollow_t
	{
		/// <summary>
		/// Unhooks aHandler from aParent's and aOwner's moves and resizes; either may be null.
		/// </summary>
		public static void Stop(Control aParent, Form aOwner, EventHandler aHandler)
		{
			if (aParent != null)
			{
				aParent.LocationChanged -= aHandler;
				aParent.SizeChanged -= aHandler;
			}
			if (aOwner != null)
			{
				aOwner.LocationChanged -= aHandler;
				aOwner.SizeChanged -= aHandler;
			}
		}
	}
}
