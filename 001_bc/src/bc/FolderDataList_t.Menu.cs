using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
	partial class FolderDataList_t
	{
		/// <summary>
		/// The menu is built again each time from what the editor allows for the selection:
		/// open and show on map, the clipboard and edit actions, trips, geocache visits, route
		/// and track actions, adventure, imagery and photo actions, the overlay downloads and
		/// the sort menu. The first entry is bold when it is the double-click action.
		/// </summary>
		private unsafe void HandleMenuOpening(object sender, CancelEventArgs e)
		{
			UserDataEditor_t vEditor = Module1.GetUserDataEditor();
			mContextMenu.Items.Clear();
			if (vEditor.PropertiesEnabled())
			{
				mContextMenu.Items.Add(mOpen);
			}
			if (vEditor.ShowOnMapEnabled())
			{
				mContextMenu.Items.Add(mShowOnMapMenuItem);
			}
			if (vEditor.PlaybackEnabled())
			{
				mContextMenu.Items.Add(mAnimate);
			}
			if (vEditor.CanSendData())
			{
				mContextMenu.Items.Add(mSendToItem);
			}
			Module1.AddTrailingSeparator(mContextMenu);

			if (vEditor.CutEnabled())
			{
				mContextMenu.Items.Add(mCutMenuItem);
			}
			if (vEditor.CopyEnabled())
			{
				mContextMenu.Items.Add(mCopyMenuItem);
			}
			if (vEditor.PasteEnabled())
			{
				mContextMenu.Items.Add(mPasteMenuItem);
			}
			if (vEditor.DuplicateEnabled())
			{
				mContextMenu.Items.Add(mDuplicateMenuItem);
			}
			Module1.AddTrailingSeparator(mContextMenu);

			if (vEditor.DeleteEnabled())
			{
				mContextMenu.Items.Add(mDeleteMenuItem);
			}
			if (vEditor.RemoveEnabled())
			{
				mContextMenu.Items.Add(mRemoveMenuItem);
			}
			if (vEditor.RenameEnabled())
			{
				mContextMenu.Items.Add(mRenameMenuItem);
			}
			Module1.AddTrailingSeparator(mContextMenu);

			if (vEditor.CanCreateData() && SelectedWaypoint() != null)
			{
				mContextMenu.Items.Add(mStartTripFromHereMenuItem);
				mContextMenu.Items.Add(mStartTripToHereMenuItem);
			}
			if (vEditor.CanModifyData() && SelectedGeocaches().Count > 0)
			{
				mContextMenu.Items.Add(mMarkAsFoundMenuItem);
				mContextMenu.Items.Add(mMarkAsUnattemptedMenuItem);
			}
			Module1.AddTrailingSeparator(mContextMenu);

			if (vEditor.IsJoinTracksAllowed())
			{
				mContextMenu.Items.Add(mJoinSelectedTracksMenuItem);
			}
			if (vEditor.InvertTrackEnabled())
			{
				mContextMenu.Items.Add(mInvertTrackMenuItem);
			}
			if (vEditor.FilterTrackEnabled())
			{
				mContextMenu.Items.Add(mFilterTrackMenuItem);
			}
			if (vEditor.SetTrackToMapElevationEnabled())
			{
				mContextMenu.Items.Add(mSetTrackToMapElevationMenuItem);
			}
			if (vEditor.IsJoinRoutesAllowed())
			{
				mContextMenu.Items.Add(mJoinSelectedRoutesMenuItem);
			}
			if (vEditor.InvertRouteEnabled())
			{
				mContextMenu.Items.Add(mInvertRouteMenuItem);
			}
			if (vEditor.CanOptimizeRoute())
			{
				mContextMenu.Items.Add(mOptimizeRouteMenuItem);
			}
			if (vEditor.RecalculateRouteEnabled() && Module1.GetApplicationFeatures().AllowRouteRecalc())
			{
				mContextMenu.Items.Add(mRecalculateRouteMenuItem);
			}
			if (vEditor.RemoveShapingPointsFromRoutesEnabled())
			{
				mContextMenu.Items.Add(mRemoveShapingPointsMenuItem);
			}
			if (vEditor.CreateDirectRouteEnabled())
			{
				mContextMenu.Items.Add(mCreateDirectRouteMenuItem);
			}
			if (vEditor.CreateTrackFromRouteEnabled())
			{
				mContextMenu.Items.Add(mCreateTrackFromRouteMenuItem);
			}
			if (vEditor.CreateRouteUsingSelectedWaypointsEnabled())
			{
				mContextMenu.Items.Add(mCreateRouteUsingSelectedWaypointsMenuItem);
			}
			if (vEditor.GeoTagEnabled())
			{
				mContextMenu.Items.Add(mGeoTagPhotosUsingTrackMenuItem);
			}
			Module1.AddTrailingSeparator(mContextMenu);

			if (Module1.GetAdventureEditor().CreateAdventureFromActiveTrackVisible())
			{
				mContextMenu.Items.Add(mCreateAdventureMenuItem);
			}
			if (vEditor.CreateBirdsEyeImageryEnabled())
			{
				mContextMenu.Items.Add(mCreateBirdsEyeImageryMenuItem);
			}
			if (vEditor.CreateGeotaggedPhotoFromActiveWaypointVisible())
			{
				mContextMenu.Items.Add(mCreateGeotaggedPhotoMenuItem);
			}
			Module1.AddTrailingSeparator(mContextMenu);

			InitializeOverlayMenuItems();
			Module1.AddTrailingSeparator(mContextMenu);
			InitializeSortByMenuItem();
			Module1.RemoveTrailingSeparator(mContextMenu);

			if (mContextMenu.Items.Count > 0 && SelectedIndices.Count > 0)
			{
				ToolStripItem vFirst = mContextMenu.Items[0];
				if (vFirst == mOpen || vFirst == mShowOnMapMenuItem)
				{
					if (mContextMenuBoldFont == null)
					{
						mContextMenuBoldFont = new Font(mContextMenu.Font, FontStyle.Bold);
					}
					vFirst.Font = mContextMenuBoldFont;
				}
			}
			e.Cancel = (mContextMenu.Items.Count == 0);
		}

		private unsafe void HandleStartTripToHereItemClicked(object sender, EventArgs e)
		{
			WaypointTag_t vWaypoint = SelectedWaypoint();
			if (vWaypoint != null)
			{
				Module1.GetTripPlannerManager().StartTripToHere(vWaypoint.Id);
			}
		}

		private unsafe void HandleStartTripFromHereItemClicked(object sender, EventArgs e)
		{
			WaypointTag_t vWaypoint = SelectedWaypoint();
			if (vWaypoint != null)
			{
				Module1.GetTripPlannerManager().StartTripFromHere(vWaypoint.Id);
			}
		}

		private unsafe void HandleMarkAsFoundClicked(object sender, EventArgs e)
		{
			foreach (WaypointTag_t vWaypoint in SelectedGeocaches())
			{
				Helpers.SetGeoCacheVisit(vWaypoint.Id, gdb.GeocacheVisit_t.VisitType_t.Found);
			}
		}

		private unsafe void HandleMarkAsUnattemptedClicked(object sender, EventArgs e)
		{
			foreach (WaypointTag_t vWaypoint in SelectedGeocaches())
			{
				Helpers.SetGeoCacheVisit(vWaypoint.Id, gdb.GeocacheVisit_t.VisitType_t.Unattempted);
			}
		}

		private void HandleCreateBirdsEyeImageryClicked(object sender, EventArgs e)
		{
			Module1.GetUserDataEditor().CreateBirdsEyeImageryFromSelection(Module1.GetSelection().GroupName());
		}

		private void HandleCreateGeotaggedPhotoMenuItemClicked(object sender, EventArgs e)
		{
			Module1.GetUserDataEditor().CreateGeotaggedPhotoFromActiveWaypoint();
		}

		/// <summary>
		/// The waypoint of the single selected row; null for no row, several rows or another kind.
		/// </summary>
		private WaypointTag_t SelectedWaypoint()
		{
			if (SelectedIndices.Count != 1)
			{
				return null;
			}
			return mCache.GetItem(SelectedIndices[0]).Tag as WaypointTag_t;
		}

		/// <summary>
		/// The selected rows' waypoints that hold geocache data.
		/// </summary>
		private System.Collections.Generic.List<WaypointTag_t> SelectedGeocaches()
		{
			System.Collections.Generic.List<WaypointTag_t> vGeocaches = new System.Collections.Generic.List<WaypointTag_t>();
			foreach (int vIndex in SelectedIndices)
			{
				WaypointTag_t vWaypoint = mCache.GetItem(vIndex).Tag as WaypointTag_t;
				if (vWaypoint != null && vWaypoint.HasGeocacheData)
				{
					vGeocaches.Add(vWaypoint);
				}
			}
			return vGeocaches;
		}

		/// <summary>
		/// The cue label stands over the empty list, placed for the current header style.
		/// </summary>
		private void ShowCueText()
		{
			if (!Controls.Contains(mCueLabel))
			{
				PositionCueLabel();
				Controls.Add(mCueLabel);
			}
		}

		/// <summary>
		/// The list follows a selection made elsewhere (the map, next and previous) or rows that
		/// changed (paste, import): every selected item's row is selected and the active
		/// waypoint's, route's or track's is scrolled into view; an empty selection leaves no row
		/// selected. mUpdatingSelection keeps the rows'
		/// own selection changes from being pushed back into the selection.
		/// </summary>
		private unsafe void PerformSelectionChange()
		{
			object vActive = null;
			ActiveData_t vActiveData = Module1.GetActiveData();
			if (!Module1.GetSelection().Empty())
			{
				if (vActiveData.ActiveWaypointIsKnown())
				{
					vActive = WaypointTag_t.Waypoint(vActiveData.ActiveWaypointId());
				}
				else if (vActiveData.ActiveRouteIsKnown())
				{
					vActive = RouteTag_t.Route(vActiveData.ActiveRouteId());
				}
				else if (vActiveData.ActiveTrackIsKnown())
				{
					vActive = TrackTag_t.Track(vActiveData.ActiveTrackId());
				}
			}
			int vActiveIndex = -1;
			if (vActive != null)
			{
				for (int vIndex = 0; vIndex < VirtualListSize; ++vIndex)
				{
					if (ReferenceEquals(mCache.GetItem(vIndex).Tag, vActive))
					{
						vActiveIndex = vIndex;
						break;
					}
				}
			}
			if (vActiveIndex >= 0 && SelectedIndices.Contains(vActiveIndex) && SelectedIndices.Count == Module1.GetSelection().size())
			{
				UpdateStatusLabel();
				return;
			}
			mUpdatingSelection = true;
			try
			{
				SelectedIndices.Clear();
				System.Collections.Generic.HashSet<object> vSelected = new System.Collections.Generic.HashSet<object>(vActive == null ? new System.Collections.Generic.List<object>() : Module1.GetSelection().SelectedTags());
				for (int vIndex = 0; vIndex < VirtualListSize; ++vIndex)
				{
					if (vSelected.Contains(mCache.GetItem(vIndex).Tag))
					{
						SelectedIndices.Add(vIndex);
					}
				}
				if (vActiveIndex >= 0)
				{
					EnsureVisible(vActiveIndex);
				}
			}
			finally
			{
				mUpdatingSelection = false;
			}
			UpdateStatusLabel();
		}

		/// <summary>
		/// The list's own label editor gives way to mEditTextBox over the row's name cell; Enter
		/// or leaving the box renames (HandleEditTextBoxKeyPress, HandleEditTextBoxValidating). A
		/// click that only gave the list focus (suspend timer running) opens no editor. The first
		/// focus closes the list's own editor where it is already open (Mono) before the box's
		/// handlers are attached, so that closing does not rename with the old text.
		/// </summary>
		protected override void OnBeforeLabelEdit(LabelEditEventArgs aArgs)
		{
			base.OnBeforeLabelEdit(aArgs);
			aArgs.CancelEdit = true;
			if (mEditTextBox == null || mEditItem != null || mSuspendLabelEditTimer.Enabled || aArgs.Item < 0 || aArgs.Item >= VirtualListSize)
			{
				return;
			}
			mEditItem = Items[aArgs.Item];
			int vName = Array.FindIndex(mHeader.GetColumns(mCache.CurrentFilter), aColumn => (DataColumnType_t)aColumn.Tag == DataColumnType_t.eName);
			ListViewItem.ListViewSubItem vCell = mEditItem.SubItems[Math.Max(vName, 0)];
			mEditTextBox.Bounds = vCell.Bounds;
			mEditTextBox.Text = vCell.Text;
			Controls.Add(mEditTextBox);
			mEditTextBox.Focus();
			mEditTextBox.KeyPress += new KeyPressEventHandler(HandleEditTextBoxKeyPress);
			mEditTextBox.Validating += new CancelEventHandler(HandleEditTextBoxValidating);
			mEditTextBox.Focus();
			mEditTextBox.SelectAll();
		}

		private int mPendingEditItem = -1;

		protected override void OnMouseDoubleClick(MouseEventArgs aArgs)
		{
			mPendingEditItem = -1;
			base.OnMouseDoubleClick(aArgs);
		}

		/// <summary>
		/// Gives the edited row's data the name typed in the edit box. An empty name is refused
		/// and keeps the box open.
		/// </summary>
		private bool PerformRename()
		{
			if (mEditTextBox == null || mEditItem == null)
			{
				return true;
			}
			string vName = mEditTextBox.Text.Trim();
			if (vName.Length == 0)
			{
				return false;
			}
			Named_t vData = mEditItem.Tag as Named_t;
			if (vData != null)
			{
				vData.Name = vName;
			}
			return true;
		}

		/// <summary>
		/// A find result dropped on the list becomes a waypoint in the selected group's data
		/// store, and the new waypoint is selected.
		/// </summary>
		private unsafe void AddDragDropFindData(FindResult_t aResult, ListViewItem aItem)
		{
			WaypointIdHandle2 vWaypoint = null;
			Module1.InsertWaypointWithDataStore(Module1.GetWaypointFactory(), ref vWaypoint, Module1.GetSelection().DataStore(), aResult);
			using (vWaypoint)
			{
				if (vWaypoint != null && vWaypoint.IsKnown())
				{
					Module1.GetSelection().Set(vWaypoint.Value());
				}
			}
		}
	}
}
