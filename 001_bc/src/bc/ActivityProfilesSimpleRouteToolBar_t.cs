/*
 * A toolbar variant with no bound route. It keeps a profile drop-down in step with the profile
 * store and has an edit button that opens the activity profiles panel at the selected profile. A
 * user's pick only changes the toolbar selection, and every store change refreshes the list.
 */
using System;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace bc
{
    internal partial class ActivityProfilesSimpleRouteToolBar_t : ActivityProfilesToolBar_t
    {
        private ToolStripButton mEditButton;

        private void DisposeManaged()
        {
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The drop-down gets the toolbar width minus the edit button's width minus 3. For
            // example, a width of 200 with a 40-pixel button gives 157.
            int num = -3 - this.mEditButton.Width;
            this.mToolStripDropDown.Width = this.Width + num;
            // Both controls are set back to a height of 25 on every resize.
            this.mToolStripDropDown.Height = 25;
            this.mEditButton.Height = 25;
        }

        protected override void HandleActivityProfileAdded(int aProfileId)
        {
            this.UpdateProfileDropDown();
        }

        protected override void HandleActivityProfileRemoved(int aProfileId)
        {
            unsafe
            {
                // Removing the profile in use rebuilds the list and falls back to the store's
                // default id as a system selection; any other removal only refreshes the list.
                if (aProfileId == this.mWorkingProfileId)
                {
                    this.FillProfileDropDown();
                    int num = *Module1.GetDefaultActivityProfileId((win.ActivityProfileStore_t*) Module1.GetActivityProfileStore());
                    this.SetSystemActivityProfileSelection(num);
                }
                else
                {
                    this.UpdateProfileDropDown();
                }
            }
        }

        protected override void HandleActivityProfileUpdated(int A_0)
        {
            this.UpdateProfileDropDown();
        }

        protected override void HandleActivityClicked(object sender, EventArgs e)
        {
            this.SetUserActivityProfileSelection(ClickedProfileId(sender));
        }

        protected override void FillProfileDropDown()
        {
            Module1.PopulateActivityProfileDropDown(this.mToolStripDropDown, new System.EventHandler(this.HandleActivityClicked));
        }

        private void HandleActivityEditClicked(object sender, EventArgs e)
        {
            Module1.GetUserSettings().ShowActivityProfilesPanel(this.SelectedActivityProfileId);
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                try
                {
                    this.DisposeManaged();
                }
                finally
                {
                    // Base cleanup runs in finally even if DisposeManaged throws.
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
