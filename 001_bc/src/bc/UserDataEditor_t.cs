/*
 * Decides which user-data commands are available for the current selection and carries them out.
 * Most checks read Module1.GetSelection(), using the selected display group's IsReady and Can*
 * flags and the counts in its Wpts, Trks, Rtes, Kovls and Jovls indexes. Many actions call their
 * own Enabled check again before acting, so calling a command while it is unavailable does
 * nothing. Actions on selected items copy the selection into a temporary native database, pass it
 * to Module1 or to SendDataToGroup, and then destroy and free it in a finally block. Commands that
 * need a destination ask for one through SelectDisplayGroup, using one of the private
 * ShowDisplayGroupFor filters.
 */
using System;
namespace bc
{
	internal partial class UserDataEditor_t : NativeInterop.Singleton_t<UserDataEditor_t>
	{
		/// <summary>
		/// Private, so code outside the class cannot create an instance. Callers go through
		/// Singleton_t&lt;UserDataEditor_t&gt;.Instance, as the ShowDisplayGroupFor filters in this
		/// class also do.
		/// </summary>
		private UserDataEditor_t()
		{
		}

		/// <summary>
		/// Signals that the single selected item should be renamed. This class performs no rename
		/// itself, so nothing changes unless a subscriber acts on the event.
		/// </summary>
		public event EventHandler RenameRequested;

		/// <summary>
		/// Invokes the subscribers with the given sender and arguments and does nothing when there
		/// are none. RenameSelectedItem raises the event directly rather than through this helper.
		/// </summary>
		protected void raise_RenameRequested(object value0, EventArgs value1)
		{
			if (this.RenameRequested != null)
			{
				this.RenameRequested(value0, value1);
			}
		}

		/// <summary>
		/// Raised by RenameSelectedItem when the item cannot be renamed but the selection allows
		/// renaming its folder.
		/// </summary>
		public event EventHandler RenameFolderRequested;

		protected void raise_RenameFolderRequested(object value0, EventArgs value1)
		{
			if (this.RenameFolderRequested != null)
			{
				this.RenameFolderRequested(value0, value1);
			}
		}

		public void Shutdown()
		{
		}

		/// <summary>
		/// Undo is offered while the undo manager's undo stack holds at least one action. Undo()
		/// checks this again before it pops anything.
		/// </summary>
		public unsafe bool UndoEnabled()
		{
			return !Module1.IsUndoStackEmpty(Module1.GetUndoManager());
		}

		public unsafe bool RedoEnabled()
		{
			return !Module1.IsRedoStackEmpty(Module1.GetUndoManager());
		}

		public bool CutEnabled()
		{
			// A cut needs the copied items to leave the group, either removed from the folder or
			// deleted outright. Cut() uses removal when both are possible.
			return this.RemoveEnabled() || this.DeleteEnabled();
		}

		public bool CutFolderEnabled()
		{
			DisplayGroup_t displayGroup_t = Module1.GetSelection().SelectedDisplayGroup();
			// Only the group's own CanCut flag is tested here. CutFolder additionally needs
			// CopyFolder to succeed.
			return displayGroup_t.CanCut;
		}

		public bool CopyEnabled()
		{
			DisplayGroup_t displayGroup_t = Module1.GetSelection().SelectedDisplayGroup();
			// The group must be ready and at least one item must be selected. Copy(string) relies
			// on this check.
			return displayGroup_t.IsReady && !Module1.GetSelection().Empty();
		}

		public unsafe bool CopyFolderEnabled()
		{
			DisplayGroup_t displayGroup_t = Module1.GetSelection().SelectedDisplayGroup();
			// A group whose display database holds nothing cannot be copied, even when its CanCopy
			// flag is set.
			return displayGroup_t.CanCopy && !Module1.IsDatabaseEmpty(Module1.GetSelection().DisplayDatabase());
		}

		public bool EjectVisible()
		{
			// Finds the device behind the selection: either the selected group is a Device_t, or
			// it is a GroupTag_t and its Device is used. The cloud-storage test is made on the
			// selected group itself. For example, a tag whose Device is removable gives true,
			// while a selected CloudStorageDevice_t gives false even when it is removable.
			DisplayGroup_t displayGroup_t = Module1.GetSelection().SelectedDisplayGroup();
			Device_t device_t = displayGroup_t as Device_t;
			GroupTag_t groupTag_t = displayGroup_t as GroupTag_t;
			if (groupTag_t != null)
			{
				device_t = groupTag_t.Device;
			}
			CloudStorageDevice_t cloudStorageDevice_t = displayGroup_t as CloudStorageDevice_t;
			return device_t != null && cloudStorageDevice_t == null && device_t.Removable;
		}

		public bool EjectEnabled()
		{
			return this.EjectVisible();
		}

		public bool PasteEnabled()
		{
			// Paste needs both a group able to take data (CanAddData) and data on the clipboard.
			// Paste() checks this again.
			return this.CanAddData() && Module1.ClipboardHasData();
		}

		public bool RemoveEnabled()
		{
			// Remove and delete are separate group permissions. Cut and CutEnabled accept either
			// one, with remove taking priority in Cut.
			return Module1.GetSelection().SelectedDisplayGroup().CanRemoveData && !Module1.GetSelection().Empty();
		}

		public bool DeleteEnabled()
		{
			return !Module1.GetSelection().Empty() && Module1.GetSelection().SelectedDisplayGroup().CanDeleteData;
		}

		public unsafe bool DuplicateEnabled()
		{
			// The check passes only when all of these hold: no device is selected, the group can
			// both create and edit data, the selection has no Kovls or Jovls, any selected
			// waypoints pass CanDuplicateWaypoints, and at least one of Wpts, Rtes or Trks is
			// non-empty. For example, two selected routes pass, because the empty Wpts index skips
			// the waypoint test and Rtes supplies the last clause.
			return !Module1.IsDeviceSelected() && this.CanCreateData() && this.CanModifyData() && Module1.GetSelection().Kovls()->Empty() && Module1.GetSelection().Jovls()->Empty() && (Module1.GetSelection().Wpts()->Empty() || Module1.CanDuplicateWaypoints(Module1.GetSelection().Wpts())) && (!Module1.GetSelection().Wpts()->Empty() || !Module1.GetSelection().Rtes()->Empty() || !Module1.GetSelection().Trks()->Empty());
		}

		public bool RemoveFolderEnabled()
		{
			// CanRemove takes the folder away. RemoveFolderAndDeleteDataEnabled below tests
			// CanDelete, which also deletes the folder's data. CutFolder picks between the two.
			return Module1.GetSelection().SelectedDisplayGroup().CanRemove;
		}

		public bool RemoveFolderAndDeleteDataEnabled()
		{
			return Module1.GetSelection().SelectedDisplayGroup().CanDelete;
		}

		public unsafe bool SelectAllEnabled()
		{
			gdb.Database_t* database_t = Module1.GetSelection().DisplayDatabase();
			// Select All is enabled whenever the selected group's display database has any
			// content, whatever the current selection is.
			return !Module1.IsDatabaseEmpty(database_t);
		}

		public bool SelectAllVisible()
		{
			return true;
		}

		public unsafe bool RenameEnabled()
		{
			// Renaming needs exactly one selected item in an editable group. When an active
			// waypoint is known, that waypoint must not carry geocache data. This tests the active
			// waypoint rather than the selected item. For example, a single selected route with no
			// active waypoint returns true, while a single waypoint that has geocache data returns
			// false.
			if (Module1.GetSelection().size() == 1u && this.CanModifyData())
			{
				if (!Module1.GetActiveData().ActiveWaypointIsKnown())
				{
					return true;
				}
				WaypointTag_t waypointTag_t = WaypointTag_t.Waypoint(Module1.GetActiveData().ActiveWaypointId());
				return !waypointTag_t.HasGeocacheData;
			}
			else
			{
				return false;
			}
		}

		public void RenameSelectedItem()
		{
			// Renaming the item takes priority. If the item can be renamed but no handler is
			// attached to RenameRequested, the method returns without falling back to a folder
			// rename.
			if (this.RenameEnabled())
			{
				EventArgs eventArgs = EventArgs.Empty;
				if (this.RenameRequested != null)
				{
					this.RenameRequested(this, eventArgs);
					return;
				}
			}
			else
			{
				if (Module1.GetSelection().AllowsRenaming())
				{
					EventArgs eventArgs2 = EventArgs.Empty;
					if (this.RenameFolderRequested != null)
					{
						this.RenameFolderRequested(this, eventArgs2);
					}
				}
			}
		}

		public bool RenameFolderEnabled()
		{
			return Module1.GetSelection().AllowsRenaming();
		}

		public unsafe bool GeoTagEnabled()
		{
			DisplayGroup_t displayGroup_t = Module1.GetSelection().SelectedDisplayGroup();
			// The extra condition over GeoTagVisible is an active track with at least two
			// waypoints. A one-point track therefore shows the command but leaves it disabled.
			return displayGroup_t.IsReady && this.GeoTagVisible() && Module1.GetActiveData().ActiveTrack()->Waypoints.Size > 1u;
		}

		public bool GeoTagVisible()
		{
			DisplayGroup_t displayGroup_t = Module1.GetSelection().SelectedDisplayGroup();
			// Visibility depends on an application feature flag as well as on a known active
			// track.
			return displayGroup_t.IsReady && Module1.GetActiveData().ActiveTrackIsKnown() && Module1.GetApplicationFeatures().DisplayGeoTagOption();
		}

		public unsafe bool CreateGeotaggedPhotoFromActiveWaypointVisible()
		{
			DisplayGroup_t displayGroup_t = Module1.GetSelection().SelectedDisplayGroup();
			// The conditions are checked in order: a ready group, a known active waypoint, a group
			// that can create data, a photo waypoint type, and the geotag feature flag. Only then
			// is the waypoint's tag looked up. The tag must exist and have at least one link.
			if (displayGroup_t.IsReady)
			{
				if (Module1.GetActiveData().ActiveWaypointIsKnown())
				{
					if (this.CanCreateData())
					{
						if (Module1.IsPhotoWaypointType(&Module1.GetActiveData().ActiveWaypointId()->Type))
						{
							if (Module1.GetApplicationFeatures().DisplayGeoTagOption())
							{
								WaypointTag_t waypointTag_t = WaypointTag_t.Waypoint(Module1.GetActiveData().ActiveWaypointId());
								return waypointTag_t != null && Module1.GetLinkCount(waypointTag_t.Links) > 0u;
							}
						}
					}
					return false;
				}
			}
			return false;
		}

		public unsafe bool PlaybackEnabled()
		{
			DisplayGroup_t displayGroup_t = Module1.GetSelection().SelectedDisplayGroup();
			// Playback needs a track or route that takes time to play. The track is tried first,
			// and the route is the fallback.
			if (!displayGroup_t.IsReady)
			{
				return false;
			}
			if (Module1.GetActiveData().ActiveTrackIsKnown() && Module1.GetActiveData().ActiveTrack()->Waypoints.Size > 1u)
			{
				gdb.Track_t* track_t = Module1.GetActiveData().ActiveTrack();
				// A track's duration is computed lazily. UpdateTimestamps fills it in the first
				// time it is needed, so later calls read the stored value.
				if (!track_t->DurationSet)
				{
					Module1.UpdateTimestamps(track_t);
				}
				// A track whose points all share one timestamp has a duration of 0, so it does not
				// qualify and the route check below decides the result.
				if (track_t->Duration > 0.0)
				{
					return true;
				}
			}
			// A route qualifies when it has at least two waypoints and Module1.RouteDuration gives
			// a positive value.
			return Module1.GetActiveData().ActiveRouteIsKnown() && Module1.GetActiveData().ActiveRoute()->Waypoints.Size > 1u && Module1.RouteDuration(Module1.GetActiveData().ActiveRoute()) > 0.0;
		}

		public bool PrintSelectionVisible()
		{
			return !Module1.GetSelection().Empty();
		}

		public unsafe bool CreateRouteUsingSelectedWaypointsEnabled()
		{
			// These are the same conditions as CreateTripUsingSelectedWaypointEnabled.
			return this.CanCreateData() && !Module1.GetSelection().Empty() && !Module1.GetSelection().Wpts()->Empty() && Module1.GetSelection().Trks()->Empty() && Module1.GetSelection().Rtes()->Empty();
		}

		public unsafe void CreateRouteUsingSelectedWaypoints()
		{
			// Unlike most actions here, this one does not call its Enabled check first. It passes
			// the selection's Wpts index directly to CreateRouteFromWaypoints.
			this.CreateRouteFromWaypoints(Module1.GetSelection().Wpts());
		}

		public unsafe bool CreateTripUsingSelectedWaypointEnabled()
		{
			// The selection must hold waypoints and no tracks or routes.
			return this.CanCreateData() && !Module1.GetSelection().Empty() && !Module1.GetSelection().Wpts()->Empty() && Module1.GetSelection().Trks()->Empty() && Module1.GetSelection().Rtes()->Empty();
		}

		public unsafe void InitializeGeotaggedPhotoWaypoint(gdb.WaypointId_t* aId, gdb.Waypoint_t* aWaypoint, geo.Position_t* aPosition, App.Core.DoubleValue* aElevation, Standard.NativeString* aPhotoLocation, DataStore_t* aDataStore)
		{
			// Forwards the caller's pointers, together with the map data manager, to the native
			// photo-waypoint initializer. The memory behind those pointers stays with the caller.
			Module1.InitializePhotoWaypoint(Module1.GetMapDataManager(), aId, aWaypoint, aPosition, aElevation, aPhotoLocation, aDataStore);
		}

		public bool CanSendJnxToDevice(DataDevice_t aDevice)
		{
			// All three device flags must hold: the device is ready, it accepts Jnx overlays, and
			// it has a unit id.
			return aDevice.IsReady && aDevice.SupportsReceivingJnxOverlays && aDevice.HasUnitId;
		}

		public bool Cut()
		{
			string textToAppend = null;
			// The copy comes first, and the items are taken away only if it succeeded. The method
			// returns true once the copy has worked, even when the user then declines
			// DeleteSelectedData's confirmation.
			if (this.CutEnabled() && this.Copy(textToAppend))
			{
				if (this.RemoveEnabled())
				{
					this.RemoveSelectedData();
				}
				else
				{
					this.DeleteSelectedData();
				}
				return true;
			}
			return false;
		}

		public bool CutFolder()
		{
			// This mirrors Cut at folder level. It copies the whole display database, then removes
			// the folder, or deletes it along with its data when removal is not allowed. Both
			// paths ask the user for confirmation.
			if (Module1.GetSelection().SelectedDisplayGroup().CanCut && this.CopyFolder())
			{
				if (Module1.GetSelection().SelectedDisplayGroup().CanRemove)
				{
					this.RemoveSelectedFolder();
				}
				else
				{
					this.RemoveSelectedFolderAndDeleteData();
				}
				return true;
			}
			return false;
		}

		public bool Copy(string aTextToAppend)
		{
			// The selected items are copied into a temporary database and placed on the clipboard
			// along with aTextToAppend, through CopySelectedDataAndAppendText.
			return this.CopyEnabled() && !Module1.GetSelection().Empty() && this.CopySelectedDataAndAppendText(aTextToAppend);
		}

		public bool Copy()
		{
			string aTextToAppend = null;
			// Copies the selection with no appended text.
			return this.Copy(aTextToAppend);
		}

		public void RemoveSelectedFolder()
		{
			// Nothing happens unless the group allows removal and the user confirms.
			if (Module1.GetSelection().SelectedDisplayGroup().CanRemove && Module1.ShowRemoveFolderListConfirmation())
			{
				Module1.GetSelection().Clear();
				// The group is read from the selection after Clear() has run, whereas
				// RemoveSelectedFolderAndDeleteData captures the group before clearing.
				Module1.GetDisplayGroupManager().RemoveDisplayGroup(Module1.GetSelection().SelectedDisplayGroup());
			}
		}

		public void DuplicateSelectedFolder()
		{
			// Duplicate() is called on the group itself, so the copy is produced by the group's
			// own type.
			if (Module1.GetSelection().SelectedDisplayGroup().CanDuplicate)
			{
				Module1.GetSelection().SelectedDisplayGroup().Duplicate();
			}
		}

		public void FilterSelectedTrack()
		{
			// Opens a modal dialog owned by the main window, and the using block disposes it when
			// the dialog closes. FilterTrackEnabled is not consulted here.
			using (TrackFilterDialog_t trackFilterDialog_t = new TrackFilterDialog_t(Module1.GetApplication().MainWindowHandle))
			{
				trackFilterDialog_t.ShowDialog();
			}
		}

		public unsafe bool IsJoinRoutesAllowed()
		{
			// Applies the check to the routes currently selected.
			return this.IsJoinRoutesAllowed(Module1.GetSelection().Rtes());
		}

		public unsafe bool IsJoinTracksAllowed()
		{
			// Applies the check to the tracks currently selected.
			return this.IsJoinTracksAllowed(Module1.GetSelection().Trks());
		}

		public bool CanAddData()
		{
			// A group that is not ready never takes data.
			DisplayGroup_t displayGroup_t = Module1.GetSelection().SelectedDisplayGroup();
			if (!displayGroup_t.IsReady)
			{
				return false;
			}
			// A group takes data directly when CanSendDataTo is set, or through a child when
			// CanCreateDataInChild is set. Otherwise only a MapDevice_t qualifies, and only when
			// its parent accepts sent data. For example, a map device under a receiving device
			// returns true, while a plain folder with neither flag returns false.
			if (!displayGroup_t.CanSendDataTo && !displayGroup_t.CanCreateDataInChild)
			{
				MapDevice_t mapDevice_t = displayGroup_t as MapDevice_t;
				return mapDevice_t != null && mapDevice_t.Parent != null && displayGroup_t.Parent.CanSendDataTo;
			}
			return true;
		}

		public bool CanModifyData()
		{
			DisplayGroup_t displayGroup_t = Module1.GetSelection().SelectedDisplayGroup();
			// Editing requires the group to be ready as well as the CanEditData flag.
			return displayGroup_t.IsReady && displayGroup_t.CanEditData;
		}

		public bool CanCreateData()
		{
			DisplayGroup_t displayGroup_t = Module1.GetSelection().SelectedDisplayGroup();
			// Creating counts as allowed when the group can create data itself or inside a child.
			return displayGroup_t.IsReady && (displayGroup_t.CanCreateData || displayGroup_t.CanCreateDataInChild);
		}

		public bool CanSendData()
		{
			string sendCompatabilityErrorMsg = "";
			sendCompatabilityErrorMsg = string.Empty;
			// The selected group has to be ready before any destination is considered.
			if (!Module1.GetSelection().SelectedDisplayGroup().IsReady)
			{
				return false;
			}
			// Returns true as soon as any managed group passes CanSendDataToGroup. The
			// incompatibility message is gathered but not returned.
			foreach (DisplayGroup_t current in Module1.GetDisplayGroupManager().Groups)
			{
				if (this.CanSendDataToGroup(current, ref sendCompatabilityErrorMsg))
				{
					return true;
				}
			}
			return false;
		}

		public unsafe bool SendDataToGroup(DisplayGroup_t aSource, gdb.Database_t* aSelectedData, DisplayGroup_t aDestination)
		{
			DisplayGroup_t displayGroup_t = aDestination;
			// A destination that cannot take data but can have children is treated as a list
			// folder, and the user picks a list inside it. The direct cast requires such a
			// destination to be a ListFolderTag_t; any other type throws InvalidCastException.
			if (!aDestination.CanSendDataTo && aDestination.CanCreateChild)
			{
				ListFolderTag_t aParent = (ListFolderTag_t)aDestination;
				using (ListSelectionDialog_t listSelectionDialog_t = new ListSelectionDialog_t(Module1.GetApplication().MainWindowHandle, aParent))
				{
					// Cancelling the dialog, or confirming without choosing a list, aborts the
					// send and returns false.
					if (listSelectionDialog_t.ShowDialog() != System.Windows.Forms.DialogResult.OK)
					{
						return false;
					}
					if (listSelectionDialog_t.DisplayGroup == null)
					{
						return false;
					}
					displayGroup_t = listSelectionDialog_t.DisplayGroup;
				}
			}
			GroupTag_t groupTag_t = displayGroup_t as GroupTag_t;
			if (groupTag_t != null)
			{
				Device_t device_t = groupTag_t.Device;
				// For a device tag, the target is narrowed again. If the device supports ADM files
				// and the tag can create children, the user picks an ADM file. Otherwise the data
				// goes to the device itself.
				if (groupTag_t.CanCreateChild && device_t != null && device_t.SupportsAdmFiles)
				{
					using (AdmFileSelectionDialog_t admFileSelectionDialog_t = new AdmFileSelectionDialog_t(Module1.GetApplication().MainWindowHandle, groupTag_t))
					{
						if (admFileSelectionDialog_t.ShowDialog() != System.Windows.Forms.DialogResult.OK)
						{
							return false;
						}
						if (admFileSelectionDialog_t.DisplayGroup == null)
						{
							return false;
						}
						displayGroup_t = admFileSelectionDialog_t.DisplayGroup;
					}
				}
				else
				{
					if (device_t != null)
					{
						displayGroup_t = device_t;
					}
				}
			}
			// The transfer is started on the resolved group before the data is merged into it. The
			// caller keeps ownership of aSelectedData and frees it after this method returns.
			displayGroup_t.InitiateSendTransfer();
			displayGroup_t.Merge(aSource, aSelectedData);
			return true;
		}

		public bool CanSendGroup()
		{
			string sendCompatabilityErrorMsg = "";
			DisplayGroup_t displayGroup_t = Module1.GetSelection().SelectedDisplayGroup();
			sendCompatabilityErrorMsg = string.Empty;
			// Returns true if any managed group passes CanSendGroup for the selected group. The
			// message is discarded.
			foreach (DisplayGroup_t current in Module1.GetDisplayGroupManager().Groups)
			{
				if (this.CanSendGroup(displayGroup_t, current, ref sendCompatabilityErrorMsg))
				{
					return true;
				}
			}
			return false;
		}

		public bool CanMoveGroupTo()
		{
			string sendCompatabilityErrorMsg = "";
			DisplayGroup_t displayGroup_t = Module1.GetSelection().SelectedDisplayGroup();
			sendCompatabilityErrorMsg = string.Empty;
			// Returns true if any managed group passes CanMoveGroup for the selected group.
			foreach (DisplayGroup_t current in Module1.GetDisplayGroupManager().Groups)
			{
				if (this.CanMoveGroup(displayGroup_t, current, ref sendCompatabilityErrorMsg))
				{
					return true;
				}
			}
			return false;
		}

		public unsafe bool CreateDirectRouteEnabled()
		{
			boost.multi_index.detail.TrackIndex* trackIndex = Module1.GetSelection().Trks();
			// Requiring the selection size to equal the track count and to equal 1 means exactly
			// one track is selected. For example, one track plus one waypoint gives a size of 2
			// against a count of 1, so the check fails. The active track must also not be
			// one-dimensional.
			return Module1.GetSelection().size() == trackIndex->Count && Module1.GetSelection().size() == 1u && this.CanModifyData() && Module1.GetActiveData().ActiveTrackIsKnown() && !Module1.IsOneDimensional(Module1.GetActiveData().ActiveTrack());
		}

		public unsafe bool CreateTrackFromRouteEnabled()
		{
			boost.multi_index.detail.RouteIndex* routeIndex = Module1.GetSelection().Rtes();
			// The selection must be exactly one route in an editable group.
			return Module1.GetSelection().size() == routeIndex->Count && Module1.GetSelection().size() == 1u && this.CanModifyData();
		}

		public unsafe bool InvertRouteEnabled()
		{
			boost.multi_index.detail.RouteIndex* routeIndex = Module1.GetSelection().Rtes();
			// This is the same single-route test. CanOptimizeRoute reuses it.
			return Module1.GetSelection().size() == routeIndex->Count && Module1.GetSelection().size() == 1u && this.CanModifyData();
		}

		public bool CreateBirdsEyeImageryEnabled()
		{
			// Needs a ready group and at least one selected item.
			// CreateBirdsEyeImageryFromSelectedDisplayGroup bypasses this check.
			return Module1.GetSelection().SelectedDisplayGroup().IsReady && !Module1.GetSelection().Empty();
		}

		public unsafe bool RecalculateRouteEnabled()
		{
			// Route recalculation must be allowed by an application feature, and the selection
			// must not be empty.
			if (Module1.GetApplicationFeatures().AllowRouteRecalc() && !Module1.GetSelection().Empty())
			{
				boost.multi_index.detail.RouteIndex* routeIndex = Module1.GetSelection().Rtes();
				// Every selected item must be a route, but any number of routes is accepted. For
				// example, three routes give 3 == 3 and pass, while two routes plus a track do
				// not.
				if (Module1.GetSelection().size() == routeIndex->Count && this.CanModifyData())
				{
					return true;
				}
			}
			return false;
		}

		public unsafe bool CanRecalculateDay()
		{
			// Adds to RecalculateRouteEnabled the need for a known active route with at least two
			// waypoints.
			return this.RecalculateRouteEnabled() && Module1.GetActiveData().ActiveRouteIsKnown() && Module1.GetActiveData().ActiveRoute()->Waypoints.Size > 1u;
		}

		public bool RemoveShapingPointsFromRoutesEnabled()
		{
			// Shaping-point removal has exactly the same conditions as recalculation.
			return this.RecalculateRouteEnabled();
		}

		public void RecalculateDay()
		{
			// Recalculates every selected route, not only the active one.
			this.RecalculateRoutes();
		}

		public unsafe void Redo()
		{
			// The stack is checked again so that calling this with nothing to redo does nothing.
			if (!Module1.IsRedoStackEmpty(Module1.GetUndoManager()))
			{
				Module1.RedoLastAction(Module1.GetUndoManager());
			}
		}

		public unsafe void Undo()
		{
			if (!Module1.IsUndoStackEmpty(Module1.GetUndoManager()))
			{
				Module1.UndoLastAction(Module1.GetUndoManager());
			}
		}

		public bool SendGroupToGroup(DisplayGroup_t aSource, DisplayGroup_t aDestination)
		{
			string sendCompatabilityErrorMsg = "";
			sendCompatabilityErrorMsg = string.Empty;
			// The source must be valid, different from the destination, ready and compatible.
			if (!this.CanSendGroup(aSource, aDestination, ref sendCompatabilityErrorMsg))
			{
				return false;
			}
			// The destination chooses where the source actually merges. A null merge target aborts
			// the send and returns false.
			DisplayGroup_t mergeTarget = aDestination.GetMergeTarget(aSource);
			if (mergeTarget == null)
			{
				return false;
			}
			// As in SendDataToGroup, the transfer is started before the merge.
			mergeTarget.InitiateSendTransfer();
			mergeTarget.Merge(aSource);
			return true;
		}

		public void GeoTagPhotos()
		{
			// The geotag dialog opens only when an active track is known. GeoTagEnabled is not
			// consulted here.
			if (Module1.GetActiveData().ActiveTrackIsKnown())
			{
				using (GeoTagDialog_t geoTagDialog_t = new GeoTagDialog_t(Module1.GetApplication().MainWindowHandle))
				{
					geoTagDialog_t.ShowDialog();
				}
			}
		}

		public void ShowProperties()
		{
			// Shows the user-data popup first, then switches to the properties page.
			Module1.GetUserDataProvider().ShowPopup();
			NativeInterop.Singleton_t<PageManager_t>.Instance.ShowPropertiesPage();
		}

		public void ShowGraph()
		{
			NativeInterop.Singleton_t<PageManager_t>.Instance.ShowGraphPage();
		}

		public unsafe bool ContainsProfileData(gdb.Track_t* aTrack)
		{
			// Which data counts as profile data depends on the application's profile type.
			if (Module1.GetApplicationFeatures().ProfileType() == ProfileDisplayType_t.eElevation)
			{
				if (!aTrack->DurationSet)
				{
					Module1.UpdateTimestamps(aTrack);
				}
				// In elevation mode, the track needs a positive duration and at least one kind of
				// attribute data: elevation, heart rate, cadence, power, temperature, speed,
				// depth, or a custom attribute.
				return aTrack->Duration > 0.0 && (Module1.HasAcceptableElevation(aTrack) || Module1.HasHeartrate(aTrack) || Module1.HasCadence(aTrack) || Module1.HasPower(aTrack) || Module1.HasTemperature(aTrack) || Module1.HasSpeed(aTrack) || Module1.HasDepth(aTrack) || Module1.IsCustomTrackAttribute(aTrack));
			}
			else
			{
				if (Module1.GetApplicationFeatures().ProfileType() == ProfileDisplayType_t.eSpeed)
				{
					if (!aTrack->DurationSet)
					{
						Module1.UpdateTimestamps(aTrack);
					}
					// In speed mode, the duration must exceed 1.0. For example, a track with
					// duration 0.5 fails here but could pass in elevation mode. Any other profile
					// type returns false.
					return aTrack->Duration > 1.0;
				}
				return false;
			}
		}

		public unsafe bool CanExportSelectionData()
		{
			// At least one waypoint, track or route must be selected. Selected Kovls or Jovls on
			// their own do not count.
			return !Module1.GetSelection().Empty() && (!Module1.GetSelection().Wpts()->Empty() || !Module1.GetSelection().Trks()->Empty() || !Module1.GetSelection().Rtes()->Empty());
		}

		public unsafe bool CanExportSelectionWithWarning()
		{
			// A warning is due when exportable items are selected together with Kovls or Jovls.
			// For example, one route plus one Jovls item gives true, while one route alone gives
			// false.
			bool flag = !Module1.GetSelection().Kovls()->Empty() || !Module1.GetSelection().Jovls()->Empty();
			return flag && this.CanExportSelectionData();
		}

		public unsafe bool ExportLibraryEnabled()
		{
			gdb.Database_t* database_t = Module1.GetSelection().DisplayDatabase();
			// Reads the group's database tables directly. The group must allow export and hold at
			// least one waypoint, track or route.
			return Module1.GetSelection().SelectedDisplayGroup().CanExportData && !Module1.IsDatabaseEmpty(database_t) && (!database_t->Wpts.Table.Empty || !database_t->Trks.Table.Empty || !database_t->Rtes.Table.Empty);
		}

		public bool ExportLibraryVisible()
		{
			return Module1.GetSelection().SelectedDisplayGroup().CanExportData;
		}

		public unsafe bool CanExportLibraryWithWarning()
		{
			gdb.Database_t* database_t = Module1.GetSelection().DisplayDatabase();
			// flag is true when both the Kovls and Jovls tables are empty, so a warning is due
			// only when either table has content and export is enabled.
			bool flag = database_t->Kovls.Table.Empty && database_t->Jovls.Table.Empty;
			return !flag && this.ExportLibraryEnabled();
		}

		public void ZoomToSelection()
		{
			// Zooms to the selected items when there are any, and otherwise to all of the group's
			// data.
			if (!Module1.GetSelection().Empty())
			{
				this.ZoomToSelectedData();
				return;
			}
			this.ZoomToSelectedGroupData();
		}

		public bool IsMarineAdmDeviceGroupTag(DisplayGroup_t aDisplayGroup)
		{
			// Tests for a GroupTag_t whose Device supports ADM files. This is the same device test
			// used in SendDataToGroup's ADM branch, but without the CanCreateChild condition.
			GroupTag_t groupTag_t = aDisplayGroup as GroupTag_t;
			if (groupTag_t == null)
			{
				return false;
			}
			Device_t device_t = groupTag_t.Device;
			return device_t != null && device_t.SupportsAdmFiles;
		}

		public void ImportFiles(string[] aFiles, DisplayGroup_t aTarget)
		{
			// The import goes through the main window handle when that object implements
			// ImportControllerIntf_t. When it does not, the files are silently left alone.
			ImportControllerIntf_t importController = Module1.GetApplication().MainWindowHandle as ImportControllerIntf_t;
			if (importController != null)
			{
				importController.ImportFiles(aFiles, aTarget);
			}
		}

		private bool ShowDisplayGroupForSendDataToGroup(DisplayGroup_t aDisplayGroup)
		{
			string aIncompatabilityMessage = "";
			aIncompatabilityMessage = string.Empty;
			// Filter for the Send To dialog. The group must accept the selected data and must not
			// be the currently selected group.
			DisplayGroup_t displayGroup_t = Module1.GetSelection().SelectedDisplayGroup();
			bool flag = this.CanSendDataToGroup(aDisplayGroup, ref aIncompatabilityMessage);
			return displayGroup_t != aDisplayGroup && flag;
		}

		private bool ShowDisplayGroupForSendGroupToGroup(DisplayGroup_t aDisplayGroup)
		{
			string aSendCompatabilityErrorMsg = "";
			aSendCompatabilityErrorMsg = string.Empty;
			DisplayGroup_t displayGroup_t = Module1.GetSelection().SelectedDisplayGroup();
			// Same pattern as the data filter, but it tests sending the whole selected group,
			// through the singleton instance.
			bool flag = NativeInterop.Singleton_t<UserDataEditor_t>.Instance.CanSendGroup(displayGroup_t, aDisplayGroup, ref aSendCompatabilityErrorMsg);
			return displayGroup_t != aDisplayGroup && flag;
		}

		private bool ShowDisplayGroupForMoveGroupToGroup(DisplayGroup_t aDisplayGroup)
		{
			string aMoveCompatabilityErrorMsg = "";
			aMoveCompatabilityErrorMsg = string.Empty;
			DisplayGroup_t displayGroup_t = Module1.GetSelection().SelectedDisplayGroup();
			// Descendants of the adventure manager's group and of the device manager's group are
			// hidden as move targets, even when CanMoveGroup would allow them.
			bool descendsFromAdventures = aDisplayGroup.DescendsFrom(Module1.GetAdventureManager().Group);
			bool isExcluded = aDisplayGroup.DescendsFrom(Module1.GetDeviceManager().Group) || descendsFromAdventures;
			bool flag2 = NativeInterop.Singleton_t<UserDataEditor_t>.Instance.CanMoveGroup(displayGroup_t, aDisplayGroup, ref aMoveCompatabilityErrorMsg);
			return displayGroup_t != aDisplayGroup && flag2 && !isExcluded;
		}

		private bool ShowDisplayGroupForDeviceReceive(DisplayGroup_t aDisplayGroup)
		{
			GroupTag_t groupTag_t = aDisplayGroup as GroupTag_t;
			// A device group can be received from only when it has a device and is ready.
			return groupTag_t != null && groupTag_t.Device != null && groupTag_t.IsReady;
		}

		private bool ShowDisplayGroupForDeviceSend(DisplayGroup_t aDisplayGroup)
		{
			GroupTag_t groupTag_t = aDisplayGroup as GroupTag_t;
			// Sending needs the same conditions as receiving, plus a device group that accepts
			// sent data.
			return groupTag_t != null && groupTag_t.Device != null && groupTag_t.IsReady && groupTag_t.CanSendDataTo;
		}

		public unsafe bool IsJoinRoutesAllowed(boost.multi_index.detail.RouteIndex* aRoutes)
		{
			// Joining needs at least two routes in a group whose data can be edited.
			return aRoutes->Count > 1 && this.CanModifyData();
		}

		public unsafe bool IsJoinTracksAllowed(boost.multi_index.detail.TrackIndex* aTracks)
		{
			// Joining needs at least two tracks in an editable group.
			return aTracks->Count > 1 && this.CanModifyData();
		}

		public unsafe void JoinRoutes(boost.multi_index.detail.RouteIndex* aRoutes)
		{
			// The check is repeated so that a selection that changed since the menu was built
			// cannot start a join.
			if (this.IsJoinRoutesAllowed(aRoutes))
			{
				Module1.JoinRoutes(Module1.GetSelection().DataStore(), aRoutes);
			}
		}

		public unsafe void JoinTracks(boost.multi_index.detail.TrackIndex* aTracks)
		{
			if (this.IsJoinTracksAllowed(aTracks))
			{
				Module1.JoinTracks(Module1.GetSelection().DataStore(), aTracks);
			}
		}

		public unsafe bool CanSendDataToGroup(DisplayGroup_t aDestination, ref string aIncompatabilityMessage)
		{
			// The data goes either into the group itself or, for a list folder, into a list that
			// the user picks under it. The native check fills in why the data cannot go there.
			if (!aDestination.IsReady || Module1.GetSelection().Empty() || (!aDestination.CanSendDataTo && !aDestination.CanCreateChild))
			{
				return false;
			}
			// Compatibility is judged against the group's display database.
			return Module1.IsDataCompatible(Module1.GetSelection().DisplayDatabase(), aDestination, ref aIncompatabilityMessage);
		}

		public bool CanSendGroup(DisplayGroup_t aSource, DisplayGroup_t aDestination, ref string aSendCompatabilityErrorMsg)
		{
			// The destination only has to take data or children: its merge target, which may ask
			// the user (a list folder's list), is chosen when the group is sent.
			if (aSource == null || aSource == aDestination || !aSource.IsReady || !aDestination.IsReady || (!aDestination.CanSendDataTo && !aDestination.CanCreateChild))
			{
				return false;
			}
			return Module1.IsGroupCompatible(aSource, aDestination, ref aSendCompatabilityErrorMsg);
		}

		public bool CanMoveGroup(DisplayGroup_t aSource, DisplayGroup_t aDestination, ref string aMoveCompatabilityErrorMsg)
		{
			// A move goes only between two folder databases (never from a device) into a group
			// that takes children.
			return aDestination.IsReady && aDestination.CanCreateChild && Module1.CanMoveBetweenDatabases(aSource, aDestination);
		}

		public bool HasValidDataDestination()
		{
			// This is the same test as CanAddData under another name.
			return this.CanAddData();
		}

		public bool ShowOnMapEnabled()
		{
			return !Module1.GetSelection().Empty();
		}

		public bool PropertiesEnabled()
		{
			return !Module1.GetSelection().Empty();
		}

		public unsafe bool InvertTrackEnabled()
		{
			// Exactly one item selected, and it is a track.
			boost.multi_index.detail.TrackIndex* trackIndex = Module1.GetSelection().Trks();
			return Module1.GetSelection().size() == trackIndex->Count && Module1.GetSelection().size() == 1u && this.CanModifyData();
		}

		public bool FilterTrackEnabled()
		{
			// Filtering uses the same single-track, editable-group test as inverting.
			return this.InvertTrackEnabled();
		}

		public bool SetTrackToMapElevationEnabled()
		{
			// Setting the track to map elevation uses the same single-track test.
			return this.InvertTrackEnabled();
		}

		public bool CanOptimizeRoute()
		{
			return this.InvertRouteEnabled();
		}

		public unsafe bool CopySelectedDataAndAppendText(string aTextToAppend)
		{
			// Allocates raw native memory of the database's size and constructs the database in
			// place. The finally block below destroys it before freeing the memory, and that order
			// must be kept.
			gdb.Database_t* database_t = (gdb.Database_t*)Module1.@new(Module1.SizeOfDatabase());
			try
			{
				Module1.ConstructDatabase(database_t);
				// Fills the temporary database with the selected items only.
				Module1.GetSelection().BuildSelectionDatabase(database_t);
				return Module1.CopyToClipboard(database_t, aTextToAppend);
			}
			finally
			{
				Module1.DestroyDatabase(database_t);
				Module1.delete(database_t);
			}
		}

		public unsafe bool CopyFolder()
		{
			// Copies the whole display database without a temporary copy and without appended
			// text.
			return Module1.GetSelection().SelectedDisplayGroup().CanCopy && Module1.CopyToClipboard(Module1.GetSelection().DisplayDatabase(), null);
		}

		public unsafe void Paste()
		{
			// Pasted data is merged into the selected group like data sent to it.
			if (this.PasteEnabled())
			{
				// The clipboard contents are read into a temporary database that this method owns.
				gdb.Database_t* database_t = (gdb.Database_t*)Module1.@new(Module1.SizeOfDatabase());
				try
				{
					Module1.ConstructDatabase(database_t);
					if (Module1.PasteFromClipboard(database_t))
					{
						// The selected group is both source and destination, so any list or ADM
						// prompt that SendDataToGroup shows still applies.
						this.SendDataToGroup(Module1.GetSelection().SelectedDisplayGroup(), database_t, Module1.GetSelection().SelectedDisplayGroup());
					}
				}
				finally
				{
					Module1.DestroyDatabase(database_t);
					Module1.delete(database_t);
				}
			}
		}

		/// <summary>True when the selected data was removed (the folder list then selects nothing).</summary>
		public unsafe bool RemoveSelectedData()
		{
			if (this.RemoveEnabled())
			{
				// Unlike deletion, removal asks for no confirmation. The selection is cleared
				// afterwards because the removed items no longer belong to the group.
				Module1.RemoveSelectedData(Module1.GetSelection().DataStore(), Module1.GetSelection().DisplayDatabase());
				Module1.GetSelection().Clear();
				return true;
			}
			return false;
		}

		/// <summary>True when the selected data was deleted (not when the user declined).</summary>
		public unsafe bool DeleteSelectedData()
		{
			// Overlays and device data ask with their own warnings.
			if (this.DeleteEnabled() && Module1.ShowDeleteConfirmation(!Module1.GetSelection().Jovls()->Empty(), Module1.IsDeviceSelected(), DeleteConfirmationDialog_t.Mode_t.eData))
			{
				// Deletes the selected items, then clears the selection.
				Module1.DeleteSelectedData(Module1.GetSelection().DataStore(), Module1.GetSelection().DisplayDatabase());
				Module1.GetSelection().Clear();
				return true;
			}
			return false;
		}

		public void RemoveSelectedFolderAndDeleteData()
		{
			// The group is captured before the selection is cleared and then passed to
			// DeleteDisplayGroup.
			DisplayGroup_t displayGroup_t = Module1.GetSelection().SelectedDisplayGroup();
			// Shown in folder mode, with both the Jovls and device flags set to false.
			if (displayGroup_t.CanDelete && Module1.ShowDeleteConfirmation(false, false, DeleteConfirmationDialog_t.Mode_t.eFolder))
			{
				Module1.GetSelection().Clear();
				Module1.GetDisplayGroupManager().DeleteDisplayGroup(displayGroup_t);
			}
		}

		public unsafe void DeleteSelectedTrackData()
		{
			// Acts on the active track's selected points with no enabled check.
			Module1.DeleteSelectedTrackPoints(Module1.GetActiveData().ActiveTrack());
		}

		public unsafe void PasteTrackpointsToActiveTrack()
		{
			// The native enabled check decides whether the points are pasted into the active
			// track.
			if (Module1.PasteTrackpointsToActiveTrack_Enabled())
			{
				Module1.PasteTrackPoints(Module1.GetActiveData().ActiveTrack());
			}
		}

		public unsafe void DuplicateSelectedData()
		{
			if (this.DuplicateEnabled())
			{
				// Duplicates only when DuplicateEnabled holds. Copies are made inside the same
				// data store.
				Module1.DuplicateSelectedData(Module1.GetSelection().DataStore(), Module1.GetSelection().DisplayDatabase());
			}
		}

		public unsafe void CreateRouteFromWaypoints(boost.multi_index.detail.WaypointIndex* aWaypoints)
		{
			Module1.CreateRouteFromWaypoints(Module1.GetSelection().DataStore(), aWaypoints);
		}

		public unsafe void CreateRouteFromTrack()
		{
			// CreateDirectRouteEnabled guarantees exactly one selected track, so the active track
			// is that track.
			if (this.CreateDirectRouteEnabled())
			{
				Module1.CreateRouteFromTrack(Module1.GetSelection().DataStore(), Module1.GetActiveData().ActiveTrack());
			}
		}

		public unsafe void CreateTrackFromRoute()
		{
			if (this.CreateTrackFromRouteEnabled())
			{
				// The single-route check comes first. The active route is then converted.
				Module1.CreateTrackFromRoute(Module1.GetSelection().DataStore(), Module1.GetActiveData().ActiveRoute());
			}
		}

		public unsafe void InvertRoute()
		{
			if (this.InvertRouteEnabled())
			{
				// The enabled check guarantees that exactly one route is selected, and the change
				// applies to the active route.
				Module1.InvertRoute(Module1.GetActiveData().ActiveRoute());
			}
		}

		public unsafe void InvertTrack()
		{
			if (this.InvertTrackEnabled())
			{
				Module1.InvertTrack(Module1.GetActiveData().ActiveTrack());
			}
		}

		public unsafe void OptimizeRoute()
		{
			if (this.CanOptimizeRoute())
			{
				// Optimizes the active route once the single-route check has passed.
				Module1.OptimizeRoute(Module1.GetActiveData().ActiveRoute());
			}
		}

		public unsafe void RecalculateRoutes()
		{
			if (this.RecalculateRouteEnabled())
			{
				// Acts on the whole selected Rtes index.
				Module1.RecalculateRoutes(Module1.GetSelection().Rtes());
			}
		}

		public unsafe void RemoveShapingPointsFromRoutes()
		{
			if (this.RemoveShapingPointsFromRoutesEnabled())
			{
				Module1.RemoveShapingPoints(Module1.GetSelection().Rtes());
			}
		}

		public unsafe void SetTrackToMapElevation()
		{
			if (this.SetTrackToMapElevationEnabled())
			{
				// Acts on the active track once the single-track check has passed.
				Module1.SetTrackToMapElevation(Module1.GetActiveData().ActiveTrack());
			}
		}

		public unsafe void PrintSelection()
		{
			if (this.PrintSelectionVisible())
			{
				// Prints the group's display database rather than a database built from the
				// selection.
				Module1.PrintDatabase(Module1.GetSelection().DisplayDatabase());
			}
		}

		public unsafe void ZoomToSelectedData()
		{
			gdb.Database_t* database_t = (gdb.Database_t*)Module1.@new(Module1.SizeOfDatabase());
			try
			{
				Module1.ConstructDatabase(database_t);
				Module1.GetSelection().BuildSelectionDatabase(database_t);
				// Zooms to a temporary database that holds only the selected items.
				Module1.ZoomToDatabase(database_t);
			}
			finally
			{
				Module1.DestroyDatabase(database_t);
				Module1.delete(database_t);
			}
		}

		public unsafe void ZoomToSelectedGroupData()
		{
			// A group with no data leaves the map view unchanged.
			if (!Module1.IsDatabaseEmpty(Module1.GetSelection().DisplayDatabase()))
			{
				Module1.ZoomToDatabase(Module1.GetSelection().DisplayDatabase());
			}
		}

		public unsafe void PanToSelection()
		{
			gdb.Database_t* database_t = (gdb.Database_t*)Module1.@new(Module1.SizeOfDatabase());
			try
			{
				Module1.ConstructDatabase(database_t);
				Module1.GetSelection().BuildSelectionDatabase(database_t);
				// Pans without first checking whether the selection is empty or already visible.
				Module1.PanToDatabase(database_t);
			}
			finally
			{
				Module1.DestroyDatabase(database_t);
				Module1.delete(database_t);
			}
		}

		/// <summary>
		/// Pans only when some of the selection lies outside the map view.
		/// </summary>
		public unsafe void EnsureSelectionVisibleOnMap()
		{
			gdb.Database_t* database_t = (gdb.Database_t*)Module1.@new(Module1.SizeOfDatabase());
			try
			{
				Module1.ConstructDatabase(database_t);
				Module1.GetSelection().BuildSelectionDatabase(database_t);
				// An empty selection gives nothing to pan to, so the map stays where it is.
				if (!Module1.IsDatabaseEmpty(database_t) && !Module1.IsDatabaseVisibleOnMap(database_t))
				{
					Module1.PanToDatabase(database_t);
				}
			}
			finally
			{
				Module1.DestroyDatabase(database_t);
				Module1.delete(database_t);
			}
		}

		public unsafe void CreateBirdsEyeImagery()
		{
			// No device is passed, so the dialog is not tied to any device.
			this.CreateBirdsEyeImagery(null);
		}

		public unsafe void CreateBirdsEyeImagery(DataDevice_t aDevice)
		{
			if (this.CreateBirdsEyeImageryEnabled())
			{
				// The group's whole display database and its name are used, not only the selected
				// items.
				Module1.ShowBirdsEyeImageryDialog(aDevice, Module1.GetSelection().DisplayDatabase(), Module1.GetSelection().GroupName());
			}
		}

		public unsafe void CreateBirdsEyeImageryFromSelectedDisplayGroup()
		{
			// The same dialog as the method above, but without the enabled check.
			Module1.ShowBirdsEyeImageryDialog(null, Module1.GetSelection().DisplayDatabase(), Module1.GetSelection().GroupName());
		}

		public unsafe void CreateBirdsEyeImageryFromSelection(string aName)
		{
			gdb.Database_t* database_t = (gdb.Database_t*)Module1.@new(Module1.SizeOfDatabase());
			try
			{
				Module1.ConstructDatabase(database_t);
				Module1.GetSelection().BuildSelectionDatabase(database_t);
				// Uses only the selected items, under the name the caller gives.
				Module1.ShowBirdsEyeImageryDialog(null, database_t, aName);
			}
			finally
			{
				Module1.DestroyDatabase(database_t);
				Module1.delete(database_t);
			}
		}

		public unsafe bool CancelDownloadEnabled()
		{
			// Cancelling is offered when any selected Jovls item is currently downloading.
			return !Module1.GetSelection().Jovls()->Empty() && Module1.IsAnyOverlayDownloading(Module1.GetSelection().Jovls());
		}

		public unsafe bool ResumeDownloadEnabled()
		{
			// Resuming requires an editable group, at least one incomplete Jovls item, and no item
			// still downloading. For example, two items where one is incomplete and neither is
			// downloading gives true, but it gives false as soon as either one is downloading.
			return this.CanModifyData() && !Module1.GetSelection().Jovls()->Empty() && Module1.IsAnyOverlayIncomplete(Module1.GetSelection().Jovls()) && !Module1.IsAnyOverlayDownloading(Module1.GetSelection().Jovls());
		}

		public unsafe bool DownloadAgainEnabled()
		{
			// Downloading again is blocked while any selected Jovls item is still downloading.
			return this.CanModifyData() && !Module1.GetSelection().Jovls()->Empty() && !Module1.IsAnyOverlayDownloading(Module1.GetSelection().Jovls());
		}

		public unsafe bool DownloadFailedItemsEnabled()
		{
			// Adds to DownloadAgainEnabled the need for at least one item with failed tiles.
			return this.DownloadAgainEnabled() && Module1.HasAnyOverlayFailedTiles(Module1.GetSelection().Jovls());
		}

		public unsafe void CancelDownloads()
		{
			// Cancels without rechecking CancelDownloadEnabled.
			Module1.CancelOverlayDownloads(Module1.GetSelection().Jovls());
		}

		public unsafe void ResumeSelectedDownloads()
		{
			Module1.ResumeOverlayDownloads(Module1.GetSelection().Jovls());
		}

		public unsafe void ResumeAllDownloads()
		{
			// Resumes every download, not only those in the selection.
			Module1.ResumeAllOverlayDownloads();
		}

		public unsafe void DownloadOverlayAgain()
		{
			// The whole overlay is fetched anew only after the user accepts the warning.
			if (Module1.ShowDownloadAgainWarning())
			{
				Module1.DownloadOverlaysAgain(Module1.GetSelection().Jovls());
			}
		}

		public unsafe void DownloadIncompleteItems()
		{
			// Fetches only the failed tiles of the selected items, not whole items.
			Module1.DownloadFailedOverlayTiles(Module1.GetSelection().Jovls());
		}

		/// <summary>
		/// Asks for a folder that takes the selected group and moves the group there.
		/// </summary>
		public void MoveGroupToGroup()
		{
			// The title is a resource key. The move filter hides the selected group itself and
			// anything under the adventure or device groups.
			DisplayGroup_t displayGroup_t = this.SelectDisplayGroup("Move To", new ShowDisplayGroup_t(this.ShowDisplayGroupForMoveGroupToGroup));
			if (displayGroup_t != null)
			{
				Module1.GetDisplayGroupManager().MoveDisplayGroup(Module1.GetSelection().SelectedDisplayGroup(), displayGroup_t);
			}
		}

		public unsafe void SendDataToDevice()
		{
			// Only ready device groups that accept sent data are listed.
			DisplayGroup_t displayGroup_t = this.SelectDisplayGroup("Send To Device", new ShowDisplayGroup_t(this.ShowDisplayGroupForDeviceSend));
			if (displayGroup_t != null)
			{
				gdb.Database_t* database_t = (gdb.Database_t*)Module1.@new(Module1.SizeOfDatabase());
				try
				{
					Module1.ConstructDatabase(database_t);
					Module1.GetSelection().BuildSelectionDatabase(database_t);
					// SendDataToGroup may redirect the data again, to the device itself or to a
					// chosen ADM file.
					this.SendDataToGroup(Module1.GetSelection().SelectedDisplayGroup(), database_t, displayGroup_t);
				}
				finally
				{
					Module1.DestroyDatabase(database_t);
					Module1.delete(database_t);
				}
			}
		}

		public void SendDisplayGroupToDevice()
		{
			DisplayGroup_t displayGroup_t = this.SelectDisplayGroup("Send To Device", new ShowDisplayGroup_t(this.ShowDisplayGroupForDeviceSend));
			if (displayGroup_t != null)
			{
				// The whole selected group is sent, and the device's merge target decides where it
				// lands.
				this.SendGroupToGroup(Module1.GetSelection().SelectedDisplayGroup(), displayGroup_t);
			}
		}

		/// <summary>
		/// Asks for a group that takes the selected data and sends the data there.
		/// </summary>
		public unsafe void SendDataToGroup()
		{
			// Only groups other than the selected one that accept the selected data are listed.
			DisplayGroup_t displayGroup_t = this.SelectDisplayGroup("Send To", new ShowDisplayGroup_t(this.ShowDisplayGroupForSendDataToGroup));
			if (displayGroup_t != null)
			{
				gdb.Database_t* database_t = (gdb.Database_t*)Module1.@new(Module1.SizeOfDatabase());
				try
				{
					Module1.ConstructDatabase(database_t);
					Module1.GetSelection().BuildSelectionDatabase(database_t);
					// The temporary database is freed in the finally block after the send, whether
					// or not the send completed.
					this.SendDataToGroup(Module1.GetSelection().SelectedDisplayGroup(), database_t, displayGroup_t);
				}
				finally
				{
					Module1.DestroyDatabase(database_t);
					Module1.delete(database_t);
				}
			}
		}

		/// <summary>
		/// Asks for a group that takes the selected group and sends the group there.
		/// </summary>
		public void SendGroupToGroup()
		{
			// Only groups other than the selected one that accept the selected group are listed.
			DisplayGroup_t displayGroup_t = this.SelectDisplayGroup("Send To", new ShowDisplayGroup_t(this.ShowDisplayGroupForSendGroupToGroup));
			if (displayGroup_t != null)
			{
				this.SendGroupToGroup(Module1.GetSelection().SelectedDisplayGroup(), displayGroup_t);
			}
		}

		/// <summary>
		/// The chosen device's data lands in the selected group, as when that group is sent to; with
		/// a group outside the library selected (a device's own), it lands in the library's All Data.
		/// </summary>
		public void ReceiveFromDevice()
		{
			DisplayGroup_t displayGroup_t = this.SelectDisplayGroup("Receive From Device", new ShowDisplayGroup_t(this.ShowDisplayGroupForDeviceReceive));
			if (displayGroup_t != null)
			{
				DisplayGroup_t target = Module1.GetSelection().SelectedDisplayGroup();
				// Source and destination swap roles here: the chosen device group is the source,
				// and the target is resolved from the selection.
				this.SendGroupToGroup(displayGroup_t, target.DescendsFrom(Module1.GetMyCollection().Group) ? target : Module1.GetMyCollection().AllData);
			}
		}

		private DisplayGroup_t SelectDisplayGroup(string aTitle, ShowDisplayGroup_t aShowDelegate)
		{
			// aTitle is looked up as a resource key, and the resulting text is used twice in the
			// dialog's arguments.
			string text = Module1.GetResourceManager().GetString(aTitle);
			using (DisplayGroupSelectionDialog_t dialog = new DisplayGroupSelectionDialog_t(Module1.GetApplication().MainWindowHandle, text, text, false, false, aShowDelegate, null))
			{
				// Returns null when the dialog is cancelled, and callers treat null as no choice.
				// When the dialog is confirmed, its SelectedGroup is returned as it stands, so
				// callers also check it for null.
				return dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ? dialog.SelectedGroup : null;
			}
		}
	}
}
