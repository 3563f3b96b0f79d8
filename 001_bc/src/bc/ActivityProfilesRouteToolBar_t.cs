/*
 * A toolbar drop-down that shows and edits one route's activity profile. DisplayActivityProfile
 * binds a route and subscribes to its ProfileIdChanged event, and HideActivityProfile removes that
 * subscription. While a route is bound, profile store changes refresh the list, and a user's pick
 * is written back to the route's ProfileId. A separate mixed-type entry can be added once and
 * removed again; mHasMixedTypes tracks it, and refilling the list resets the flag.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace bc
{
    internal partial class ActivityProfilesRouteToolBar_t : ActivityProfilesToolBar_t
    {
        /// <summary>
        /// Null while no route is bound; the profile store handlers check it and do nothing in that
        /// case.
        /// </summary>
        private RouteTag_t mRoute;

        private bool mHasMixedTypes;

        public bool HasMixedTypes
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mHasMixedTypes;
            }
        }

        public void DisplayActivityProfile(RouteTag_t aRoute)
        {
            // Refilling clears mHasMixedTypes, and the route's current profile is then selected as
            // a system choice rather than a user one.
            this.mRoute = aRoute;
            this.mRoute.ProfileIdChanged += new System.EventHandler(this.HandleProfileTypeChanged);
            this.FillProfileDropDown();
            this.SetSystemActivityProfileSelection(this.mRoute.ProfileId);
        }

        public void HideActivityProfile()
        {
            if (this.mRoute != null)
            {
                // A new delegate for the same method and target compares equal to the one added,
                // so this removes the earlier subscription.
                this.mRoute.ProfileIdChanged -= new System.EventHandler(this.HandleProfileTypeChanged);
                this.mRoute = null;
                this.mHasMixedTypes = false;
            }
        }

        public void AddMixedType()
        {
            if (!this.mHasMixedTypes)
            {
                Module1.AddMixedTypeMenuItem(this.mToolStripDropDown, new System.EventHandler(this.HandleActivityClicked));
                // Selects the last drop-down item. For example, with three profiles plus the new
                // entry, Count is 4 and index 3 is picked.
                this.mToolStripDropDown.SelectItem(this.mToolStripDropDown.DropDownItems[this.mToolStripDropDown.DropDownItems.Count - 1]);
                this.mHasMixedTypes = true;
            }
        }

        public void RemoveMixedType()
        {
            Module1.RemoveMixedTypeMenuItem(this.mToolStripDropDown);
            // With no route bound the selection is left as it is and only the flag is cleared.
            RouteTag_t mRoute = this.mRoute;
            if (mRoute != null)
            {
                this.SetSystemActivityProfileSelection(mRoute.ProfileId);
            }
            this.mHasMixedTypes = false;
        }

        protected override void HandleActivityProfileAdded(int aProfileId)
        {
            if (this.mRoute != null)
            {
                this.UpdateProfileDropDown();
            }
        }

        protected override void HandleActivityProfileRemoved(int aProfileId)
        {
            unsafe
            {
                if (this.mRoute != null)
                {
                    // When the profile in use is removed, a store that still contains the id only
                    // needs a refresh. Otherwise the list is rebuilt and the store's default
                    // profile id is selected.
                    if (aProfileId == this.mWorkingProfileId)
                    {
                        if (Module1.ContainsActivityProfile(Module1.GetActivityProfileStore(), aProfileId))
                        {
                            this.UpdateProfileDropDown();
                        }
                        else
                        {
                            this.FillProfileDropDown();
                            int num = *Module1.GetDefaultActivityProfileId((win.ActivityProfileStore_t*) Module1.GetActivityProfileStore());
                            this.SetSystemActivityProfileSelection(num);
                        }
                    }
                    else
                    {
                        this.UpdateProfileDropDown();
                    }
                }
            }
        }

        protected override void HandleActivityProfileUpdated(int aProfileId)
        {
            if (this.mRoute != null)
            {
                this.UpdateProfileDropDown();
            }
        }

        /// <summary>
        /// A pick the handlers let through becomes the route's profile; picking the mixed entry
        /// changes nothing.
        /// </summary>
        protected override void HandleActivityClicked(object sender, EventArgs e)
        {
            if (((System.Windows.Forms.ToolStripItem)sender).Tag is int)
            {
                this.SetUserActivityProfileSelection(ClickedProfileId(sender));
                if (this.mRoute != null)
                {
                    // The working id left by the selection call is what gets written to the route.
                    this.mRoute.ProfileId = this.mWorkingProfileId;
                }
            }
        }

        protected override void FillProfileDropDown()
        {
            Module1.PopulateActivityProfileDropDown(this.mToolStripDropDown, new System.EventHandler(this.HandleActivityClicked));
            // A freshly filled list has no mixed entry, so the flag is cleared to let AddMixedType
            // add one again.
            this.mHasMixedTypes = false;
        }

        private void HandleProfileTypeChanged(object aSender, EventArgs aArgs)
        {
            // Mirrors a profile change on the bound route into the drop-down as a system
            // selection.
            this.SetSystemActivityProfileSelection(this.mRoute.ProfileId);
        }

        private void DisposeManaged()
        {
            // Unbinding removes the event subscription, so the route no longer reaches this
            // toolbar through it.
            this.HideActivityProfile();
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                // Base cleanup runs in finally, so it happens even if unbinding throws.
                try
                {
                    this.DisposeManaged();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
