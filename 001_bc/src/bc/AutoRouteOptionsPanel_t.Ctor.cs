using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
	partial class AutoRouteOptionsPanel_t
	{
		/// <summary>
		/// The routing options as designed; the vehicle list shows the route calculation's vehicle
		/// profiles, the truck and RV fields keep the values they start with as their defaults, and
		/// the option controls report their changes.
		/// </summary>
		public AutoRouteOptionsPanel_t()
		{
			InitializeComponent();
			mVehicleStrings = new Dictionary<int, string>();
			mCalculationButtons = new Dictionary<int, RadioButton>();
			mElevationButtons = new Dictionary<int, RadioButton>();
			mHazmatStrings = new Dictionary<int, string>();
			foreach (AutorouteDb.ProfileType_t vProfile in Enum.GetValues(typeof(AutorouteDb.ProfileType_t)))
			{
				mVehicleStrings[(int)vProfile] = vProfile.ToString();
				mVehicle.Items.Add(vProfile.ToString());
			}
			mDefaultHeight = mTruckRvHeight.Text;
			mDefaultWeight = mTruckRvWeight.Text;
			mDefaultWeightPerAxle = mTruckRvWeightPerAxle.Text;
			mDefaultNumberOfTrailers = mTruckRvNumberOfTrailers.Text;
			mDefaultLength = mTruckRvLength.Text;
			mDefaultWidth = mTruckRvWidth.Text;
			Register();
		}
	}
}
