extern alias bcapp;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using bcapp::bc;
using bcapp::measurement;
using Xunit;

namespace Tests.bc {
	/// <summary>Options > Units and Activity Profiles: what OK keeps survives a restart, Cancel keeps the old.</summary>
	[Collection("AppLifeCycle")]
	public unsafe class OptionsTests {
		[Fact]
		public void CustomUnitsKeptWithOkSurviveARestartAndUnitsLeftWithCancelAreNot() {
			ApplicationOptions_t vOptions = bcapp::Module1.GetUserSettings().ApplicationOptions;
			string vKept = vOptions.MeasurementUnits;
			bool vMetric = bcapp::Module1.UnitsAreMetric;
			try {
				bcapp::Module1.UnitsAreMetric = false;
				using (UnitsOptionPanel_t vCancelled = new UnitsOptionPanel_t()) {
					vCancelled.MeasurementOptions.MeasurementSystem = SystemType_t.eMetric;
				}
				Assert.False(bcapp::Module1.UnitsAreMetric);

				// Custom enables the unit boxes, which show the units' names; metric elevations with
				// statute distances are what the program then shows.
				using (UnitsOptionPanel_t vPanel = new UnitsOptionPanel_t()) {
					System.Windows.Forms.ComboBox vElevation = (System.Windows.Forms.ComboBox)vPanel.Controls.Find("mElevationCombo", true)[0];
					Assert.False(vElevation.Enabled);
					vPanel.MeasurementOptions.MeasurementSystem = SystemType_t.eCustom;
					Assert.True(vElevation.Enabled);
					vPanel.MeasurementOptions.Elevation = ElevationUnits_t.eMetric;
					vPanel.MeasurementOptions.Temperature = TemperatureUnits_t.eStatute;
					Assert.Equal("Meters", vElevation.GetItemText(vElevation.SelectedItem));
					vPanel.UpdateAppOptions(vOptions, new CancelEventArgs());
				}
				vOptions.Save();
				Assert.Equal(new[] { "1000 m", "10.00 mi" }, new[] { bcapp::Module1.FormatElevation(1000), bcapp::Module1.FormatDistance(16093.44) });

				MeasurementOptions_t vRestarted = new MeasurementOptions_t(new ApplicationOptions_t());
				Assert.Equal(SystemType_t.eCustom, vRestarted.MeasurementSystem);
				Assert.Equal(ElevationUnits_t.eMetric, vRestarted.Elevation);
				Assert.Equal(TemperatureUnits_t.eStatute, vRestarted.Temperature);
			}
			finally {
				vOptions.MeasurementUnits = vKept;
				vOptions.Save();
				new MeasurementOptions_t(vOptions).Apply();
				bcapp::Module1.UnitsAreMetric = vMetric;
			}
		}

		[Fact]
		public void AnAvoidanceKeptWithOkIsShownAgainAndOneLeftWithCancelIsNot() {
			using (ActivityProfilesOptionsPanel_t vPanel = new ActivityProfilesOptionsPanel_t(bcapp::NativeInterop.Singleton_t<UnitsEvents_t>.Instance)) {
				System.Windows.Forms.CheckBox vTollRoads = (System.Windows.Forms.CheckBox)vPanel.Controls.Find("mTollRoads", true)[0];
				vTollRoads.Checked = true;
				vPanel.UpdateAppOptions(bcapp::Module1.GetUserSettings().ApplicationOptions, new CancelEventArgs());
			}
			using (ActivityProfilesOptionsPanel_t vPanel = new ActivityProfilesOptionsPanel_t(bcapp::NativeInterop.Singleton_t<UnitsEvents_t>.Instance)) {
				System.Windows.Forms.CheckBox vTollRoads = (System.Windows.Forms.CheckBox)vPanel.Controls.Find("mTollRoads", true)[0];
				Assert.True(vTollRoads.Checked);
				vTollRoads.Checked = false;
			}
			using (ActivityProfilesOptionsPanel_t vPanel = new ActivityProfilesOptionsPanel_t(bcapp::NativeInterop.Singleton_t<UnitsEvents_t>.Instance)) {
				Assert.True(((System.Windows.Forms.CheckBox)vPanel.Controls.Find("mTollRoads", true)[0]).Checked);
			}
		}
	}
}
