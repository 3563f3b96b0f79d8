using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The selection tool: it moves nothing, and on each target panel a popup list shows and
	/// picks the data under the pointer.
	/// </summary>
	internal class PointerTool_t : PanningTool_t
	{
		private readonly Dictionary<Panel, PopupList_t> mPopupLists;

		public PointerTool_t()
		{
			mPopupLists = new Dictionary<Panel, PopupList_t>();
		}

		protected override void RegisterHandlers(Panel aControl)
		{
			base.RegisterHandlers(aControl);
			PopupList_t vPopupList = new PopupList_t(mTargets[aControl]);
			vPopupList.Initialize();
			if (mPopupLists.ContainsKey(aControl))
			{
				mPopupLists[aControl]?.Dispose();
			}
			mPopupLists[aControl] = vPopupList;
		}

		protected override void UnregisterHandlers(Panel aControl)
		{
			base.UnregisterHandlers(aControl);
			if (mPopupLists.ContainsKey(aControl))
			{
				mPopupLists[aControl]?.Dispose();
				mPopupLists.Remove(aControl);
			}
		}

		protected override void SetCursor(Panel aControl)
		{
			aControl.Cursor = Cursors.Arrow;
		}
	}
}
