/*
 * Map tool that creates a waypoint where the user left-clicks a registered panel, and shows its
 * own cursor. Registering a panel hooks mouse-down and mouse-enter and builds a PopupList_t for
 * that panel's target, disposing any earlier list for that panel. Unregistering undoes both. A
 * flag records an open context menu so the click that dismisses the menu does not create a
 * waypoint.
 */
using System;
using System.Collections.Generic;

namespace bc
{
	internal partial class WaypointCreateTool_t: PanningTool_t
	{
		/// <summary>
		/// Holds one popup list per registered panel. An entry is disposed when it is replaced or
		/// when its panel is unregistered.
		/// </summary>
		private Dictionary<System.Windows.Forms.Panel, PopupList_t> mPopupLists;
		private System.Windows.Forms.Cursor mCursor;
		private Boolean mContextMenuIsOpen;

		
		protected override void RegisterHandlers (System.Windows.Forms.Panel aControl)
		{
			mContextMenuIsOpen = false;
			base.RegisterHandlers(aControl);
			aControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleMouseDown);
			aControl.MouseEnter += new EventHandler(this.HandleMouseEnter);
			// mTargets[aControl] throws KeyNotFoundException if the panel has no target entry.
			PopupList_t popupList = new PopupList_t(mTargets[aControl]);
			popupList.Initialize();
			if (mPopupLists.ContainsKey(aControl))
			{
				System.IDisposable oldPopupList = mPopupLists[aControl];
				if (oldPopupList != null)
				{
					oldPopupList.Dispose();
				}
			}
			mPopupLists[aControl] = popupList;
		}

		
		protected override void UnregisterHandlers (System.Windows.Forms.Panel aControl)
		{
			base.UnregisterHandlers(aControl);
			aControl.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.HandleMouseDown);
			aControl.MouseEnter -= new EventHandler(this.HandleMouseEnter);
			if (mPopupLists.ContainsKey(aControl))
			{
				System.IDisposable oldPopupList = mPopupLists[aControl];
				if (oldPopupList != null)
				{
					oldPopupList.Dispose();
				}
				mPopupLists.Remove(aControl);
			}
		}

		
		protected override void SetCursor (System.Windows.Forms.Panel aControl)
		{
			aControl.Cursor = mCursor;
		}

		
		private void HandleMouseEnter (object sender, EventArgs e)
		{
			System.Windows.Forms.Panel aControl = (System.Windows.Forms.Panel)sender;
			SetCursor(aControl);
			// Entering the panel clears the context-menu flag, so the next left click creates a
			// waypoint.
			mContextMenuIsOpen = false;
		}

		
		/// <summary>
		/// A left click makes a waypoint at the map position under the mouse; a right click opens
		/// the map's context menu, and the left click that closes that menu makes none.
		/// </summary>
		private unsafe void HandleMouseDown (object sender, System.Windows.Forms.MouseEventArgs e)
		{
			System.Windows.Forms.Panel aControl = (System.Windows.Forms.Panel)sender;
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				mContextMenuIsOpen = true;
				return;
			}
			if (e.Button != System.Windows.Forms.MouseButtons.Left)
			{
				return;
			}
			if (mContextMenuIsOpen)
			{
				mContextMenuIsOpen = false;
				return;
			}
			// Example: after a right click, the first left click only clears the flag. A second
			// left click then creates a waypoint, provided the tool is selected, the panel is not
			// inhibited and the panel has a target.
			if (!IsSelected() || IsInhibited(aControl) || !mTargets.ContainsKey(aControl))
			{
				return;
			}
			geo.Position_t position;
			Module1.ScreenToPosition(mTargets[aControl].NearestSearch, e.X, e.Y, &position);
			Module1.CreateWaypointAtPosition(&position);
		}

		
		public WaypointCreateTool_t ()
		{
			mCursor = Module1.GetCursorFactory().WaypointToolCreate();
			mPopupLists = new Dictionary<System.Windows.Forms.Panel, PopupList_t>();
			mContextMenuIsOpen = false;
		}
	}
}
