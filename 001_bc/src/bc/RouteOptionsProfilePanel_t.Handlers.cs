using System;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
	internal partial class RouteOptionsProfilePanel_t
	{
		/// <summary>
		/// The custom profile (id 0) routes the route by its own preferences, edited in the route
		/// options panel shown below the chooser; the activity profile chooser is off meanwhile.
		/// </summary>
		private unsafe void HandleCustomProfileRadioButtonCheckedChanged(object aSender, EventArgs aArgs)
		{
			if (!mCustomProfileRadioButton.Checked)
			{
				RemoveCustomRouteOptionsPanel();
				return;
			}
			mActivityProfilesToolBar.Enabled = false;
			mEditProfileButton.Enabled = false;
			mRouteTag.ProfileId = 0;
			mPreferences.Reset(Module1.GetRoutePreferences(mRouteTag.Id));
			if (mAutoRoutePanel == null)
			{
				mAutoRoutePanel = new AutoRouteOptionsPanel_t();
				// As tall as its options, docked after (so below) the profile chooser docked at the
				// top by the .resx; the panel, auto-sized, holds both and the page scrolls to the last.
				mAutoRoutePanel.Dock = DockStyle.Top;
				mAutoRoutePanel.AutoSize = true;
				mAutoRoutePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				mAutoRoutePanel.SelectedVehicleChanged += new EventHandler(HandleSelectedVehicleChanged);
				Controls.Add(mAutoRoutePanel);
				mAutoRoutePanel.BringToFront();
			}
			mAutoRoutePanel.ChangeRoutePreferences(NativePointerHolder2.op_PointerDereference(mPreferences));
			mDisplayingTruckOrRV = Module1.IsTruckOrRVVehicle(NativePointerHolder2.op_PointerDereference(mPreferences));
			SuspendLayout();
			mAutoRoutePanel.Visible = true;
			ResumeLayout();
		}

		/// <summary>
		/// The activity profiles chooser shows the route's profile and lets another be picked or
		/// edited while its radio button is checked.
		/// </summary>
		private void HandleActivityProfilesRadioButtonCheckedChanged(object aSender, EventArgs aArgs)
		{
			bool vChecked = mActivityProfilesRadioButton.Checked;
			mActivityProfilesToolBar.Enabled = vChecked;
			mEditProfileButton.Enabled = vChecked;
			if (vChecked)
			{
				mActivityProfilesToolBar.DisplayActivityProfile(mRouteTag);
			}
			else
			{
				mActivityProfilesToolBar.HideActivityProfile();
			}
		}

		private void DisposeManagedResources()
		{
			mRouteTag.ProfileIdChanged -= new EventHandler(HandleProfileTypeChanged);
			mActivityProfilesToolBar.HideActivityProfile();
			if (mAutoRoutePanel != null)
			{
				mAutoRoutePanel.SelectedVehicleChanged -= new EventHandler(HandleSelectedVehicleChanged);
			}
		}
	}
}
