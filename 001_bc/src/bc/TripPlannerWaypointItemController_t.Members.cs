using System;

namespace bc
{
    unsafe partial class TripPlannerWaypointItemController_t
    {
        /// <summary>
        /// The stop at anItineraryIndex of the aCount stops of the day list aListId, on the day's
        /// route, with its row: picking the row selects the stop (its name is edited only once it is
        /// picked, and the name typed renames its waypoint); its menu opens the stop's or the
        /// route's properties, shows it on the map, cuts, copies, pastes after it and deletes it.
        /// </summary>
        public TripPlannerWaypointItemController_t(int aListId, gdb.WaypointId_t* aWaypoint, int anItineraryIndex, int aCount)
        {
            mListId = aListId;
            mItineraryIndex = anItineraryIndex;
            mRouteViaIndex = anItineraryIndex;
            mPos = aCount == 1 ? ViaPointPositionInRoute.eOnly : anItineraryIndex == 0 ? ViaPointPositionInRoute.eFront : anItineraryIndex == aCount - 1 ? ViaPointPositionInRoute.eBack : ViaPointPositionInRoute.eMiddle;
            mWaypointId = new NativeInterop.WaypointIdHandle(Module1.CloneWaypointId(aWaypoint));
            mRouteId = new NativeInterop.NativeRouteIdHandle(Module1.CloneRouteId(Module1.GetTripDayRoute(aListId)));
            mImageOwner = new NativeInterop.IconData();
            mActivityProfileListener = new ActivityProfileListener();
            mView = new UserListWaypointItem_t(this);
            mView.SelectionChanged += delegate
            {
                if (mView.IsSelected != mIsSelected)
                {
                    HandleSelectionStateChanged(mView.IsSelected);
                }
            };
            mView.NameLabel.EditableRequested += HandleEditableRequested;
            mView.DescriptionLabel.EditableRequested += HandleEditableRequested;
            mView.NameLabel.PropertyChanged += HandleNameEdited;
            mView.ItemContextMenuStrip.Opening += HandleContextMenuOpening;
            mView.PropertiesMenuItem.Click += HandlePropertiesClicked;
            mView.AdvancedMenuItem.Click += HandleAdvancedMenuItemClicked;
            mView.ShowOnMapMenuItem.Click += HandleShowOnMapClicked;
            mView.CutMenuItem.Click += HandleCut;
            mView.CopyMenuItem.Click += HandleCopy;
            mView.PasteMenuItem.Click += HandlePaste;
            mView.DeleteMenuItem.Click += HandleDelete;
            mView.MoveUpMenuItem.Click += HandleMoveUpClicked;
            mView.MoveUpButton.Click += HandleMoveUpClicked;
            mView.MoveDownMenuItem.Click += HandleMoveDownClicked;
            mView.MoveDownButton.Click += HandleMoveDownClicked;
            // The first stop moves no higher, the last no lower.
            mView.MoveUpButton.Enabled = mView.MoveUpMenuItem.Enabled = mCanMoveUp = anItineraryIndex > 0;
            mView.MoveDownButton.Enabled = mView.MoveDownMenuItem.Enabled = mCanMoveDown = anItineraryIndex < aCount - 1;
            // Advanced, Cut and Copy act on the day's route, which a day of one stop has not.
            mView.AdvancedMenuItem.Enabled = mView.CutMenuItem.Enabled = mView.CopyMenuItem.Enabled = mRouteId.Get() != null;
            HandleExpandedStateChanged(false);
            UpdateViewForSelection();
        }

        /// <summary>
        /// The row shows the stop's name.
        /// </summary>
        public override void Refresh()
        {
            mName = Module1.UserItemName(mWaypointId.Get());
            mView.NameLabel.Text = mName;
        }

        /// <summary>
        /// The name typed in the row renames the stop's waypoint, as the library's rename does; a
        /// name it refuses (empty) gives the row its old name back.
        /// </summary>
        private void HandleNameEdited(object aSender, System.ComponentModel.PropertyChangedEventArgs aArgs)
        {
            string lName = mView.NameLabel.Text.Trim();
            if (lName == mName)
            {
                return;
            }
            WaypointTag_t lWaypoint = lName.Length > 0 ? WaypointTag_t.Waypoint(mWaypointId.Get()) : null;
            if (lWaypoint != null)
            {
                lWaypoint.Name = lName;
            }
            Refresh();
        }

        /// <summary>
        /// The stop's waypoint, renamed anywhere, keeps its stop: the stop takes its new key.
        /// </summary>
        protected override void HandleWaypointChangeKey(gdb.WaypointId_t* aOldKey, gdb.WaypointId_t* aNewKey)
        {
            if (Module1.AreStringsEqual((Standard.NativeString*)((byte*)aOldKey + 28), (Standard.NativeString*)((byte*)mWaypointId.Get() + 28)))
            {
                mWaypointId.Reset(Module1.CloneWaypointId(aNewKey));
                Refresh();
            }
            base.HandleWaypointChangeKey(aOldKey, aNewKey);
        }

        /// <summary>
        /// Show on Map selects the stop's waypoint and zooms the map to it, as the day's zooms to
        /// the selection.
        /// </summary>
        private void HandleShowOnMapClicked(object aSender, EventArgs aArgs)
        {
            Module1.GetSelection().Set(mWaypointId.Get());
            Module1.GetUserDataEditor().ZoomToSelectedData();
        }

        /// <summary>
        /// The clock change on arriving, e.g. 3600 gives "+1:00", -1800 gives "-0:30"; no change
        /// gives no text.
        /// </summary>
        private static string CreateTimezoneStringFromOffset(int aOffsetInSeconds)
        {
            if (aOffsetInSeconds == 0)
            {
                return string.Empty;
            }
            TimeSpan lOffset = TimeSpan.FromSeconds(Math.Abs(aOffsetInSeconds));
            return string.Format("{0}{1}:{2:D2}", aOffsetInSeconds < 0 ? "-" : "+", (int)lOffset.TotalHours, lOffset.Minutes);
        }

        /// <summary>
        /// The activity picked in the stop's list becomes the activity of the leg from this stop.
        /// </summary>
        private void HandleActivityTypeChanged(object aSender, EventArgs aArgs)
        {
            object lValue = mView.ActivityComboBox.SelectedValue;
            if (lValue is int && (int)lValue != mProfileId)
            {
                mProfileId = (int)lValue;
                SetActivityProfile(mProfileId, true);
            }
        }

        /// <summary>
        /// Shows the profile in the stop's list; aApply also gives it to the leg in the route.
        /// </summary>
        private void SetActivityProfile(int aProfileId, bool aApply)
        {
            if (!Equals(mView.ActivityComboBox.SelectedValue, aProfileId))
            {
                mView.ActivityComboBox.SelectedValue = aProfileId;
            }
            if (aApply && mRouteId.Get() != null)
            {
                Module1.SetRouteViaActivityProfile(mRouteId.Get(), mRouteViaIndex, aProfileId);
            }
        }

        /// <summary>
        /// Move Up and Move Down ask the planner to swap the stop with the one before or after it.
        /// </summary>
        private void HandleMoveUpClicked(object aSender, EventArgs aArgs)
        {
            int lListId = mListId;
            HandleMoveWaypointUp(&lListId, mItineraryIndex, mRouteViaIndex);
        }

        private void HandleMoveDownClicked(object aSender, EventArgs aArgs)
        {
            int lListId = mListId;
            HandleMoveWaypointDown(&lListId, mItineraryIndex, mRouteViaIndex);
        }

        /// <summary>
        /// The stop leaves its day's route, and the day shows its stops again (its route made again
        /// refreshes it; a day that had none is refreshed here).
        /// </summary>
        private void DeleteWaypoint()
        {
            TripPlannerItineraryItemControllerBase_t lDay = mParent;
            gdb.Database_t* lDatabase = *(gdb.Database_t**)((byte*)Module1.GetCurrentUser() + 76);
            Module1.RemoveWaypointFromItinerary(mListId, mRouteViaIndex, lDatabase);
            if (lDay != null && mParent != null)
            {
                lDay.Refresh();
            }
        }

        /// <summary>
        /// Nothing of its own beyond the handles Dispose releases.
        /// </summary>
        private void ReleaseResources()
        {
        }
    }
}
