using System;
using System.Windows.Forms;

namespace bc
{
	internal unsafe partial class TrackPointsList_t
	{
		/// <summary>
		/// The columns come from the header; the list starts empty.
		/// </summary>
		private void Initialize()
		{
			VirtualListSize = 0;
		}

		/// <summary>
		/// The rows from the first to the last selected one become the active track's
		/// sub-selection.
		/// </summary>
		private void UpdateActiveDataTrackSubSelection()
		{
			if (SelectedIndices.Count == 0 || !Module1.GetActiveData().ActiveTrackIsKnown())
			{
				return;
			}
			Module1.SetActiveTrackSubSelection(SelectedIndices[0], SelectedIndices[SelectedIndices.Count - 1]);
			if (mAutoCenterMap)
			{
				CenterOnSelection();
			}
		}

		/// <summary>
		/// The list selects the active track's sub-selection, or nothing without one; the map
		/// follows when auto-centring is on.
		/// </summary>
		private void HandleActiveTrackSubSelectionChanged()
		{
			if (mUpdatingSelection)
			{
				return;
			}
			try
			{
				mUpdatingSelection = true;
				int vFirst = -1;
				int vLast = -1;
				if (Module1.GetActiveData().TrackHasSubSelection() && Module1.GetActiveTrackSubSelection(out vFirst, out vLast) && vFirst >= 0 && vLast < VirtualListSize)
				{
					SetSelection(vFirst, vLast);
					EnsureVisible(vFirst);
					if (mAutoCenterMap)
					{
						CenterOnSelection();
					}
				}
				else
				{
					SelectedIndices.Clear();
				}
			}
			finally
			{
				mUpdatingSelection = false;
			}
		}

		/// <summary>
		/// The map shows the track's sub-selection.
		/// </summary>
		private void ZoomToSelection()
		{
			if (Module1.GetActiveData().TrackHasSubSelection())
			{
				Module1.ZoomToActiveTrackSubSelection(false);
			}
		}

		/// <summary>
		/// The map moves, at its scale, to the track's sub-selection.
		/// </summary>
		private void CenterOnSelection()
		{
			if (Module1.GetActiveData().TrackHasSubSelection())
			{
				Module1.ZoomToActiveTrackSubSelection(true);
			}
		}

		/// <summary>
		/// Copies the selected rows as tab-separated text.
		/// </summary>
		private bool SetSelectionToClipboard()
		{
			if (SelectedIndices.Count == 0)
			{
				return false;
			}
			Clipboard.SetText(GetSelectedText());
			return true;
		}

		private void OnSelectAll()
		{
			Focus();
			SetSelection(0, mCache.Count - 1);
		}

		/// <summary>
		/// The track is divided in two at the selected point.
		/// </summary>
		private void HandleDivideClicked(object aSender, EventArgs aArgs)
		{
			if (SelectedIndices.Count == 1 && Module1.GetActiveData().ActiveTrackIsKnown())
			{
				Module1.DivideTrackAt(Module1.GetActiveData().ActiveTrack(), SelectedIndices[0]);
			}
		}

		/// <summary>
		/// Columns that have no data are hidden (width 0) by the header; the others fit their
		/// text and header.
		/// </summary>
		private void AdjustColumnsWidth()
		{
			foreach (ColumnHeader vColumn in Columns)
			{
				if (vColumn.Width != 0)
				{
					Module1.AutoSizeColumn(vColumn, AutoSizeMode.GrowOnly);
				}
			}
		}
	}
}
