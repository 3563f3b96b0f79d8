using System;

namespace bc
{
	partial class FindMenu_t
	{
		/// <summary>
		/// Refreshing or stopping a search is offered only while a search's results are open.
		/// </summary>
		private void HandleOpening(object sender, EventArgs e)
		{
			FindViewType_t vViewType = Module1.GetFindController().FindViewType;
			bool vSearchOpen = vViewType == FindViewType_t.eDetailed || vViewType == FindViewType_t.eTop;
			mRefreshFindResultsMenuItem.Enabled = vSearchOpen;
			mStopSearchMenuItem.Enabled = vSearchOpen;
		}
	}
}
