/*
 * Checks that the device view model's update and transfer-settings commands raise their events
 * with the unit ID of the device at CurrentDeviceIndex. A device given a DeviceId raises both
 * events with that ID. A device known only by a volume prefix raises no update event, and its
 * settings event carries null.
 */
using System.Collections.Generic;
using DeviceInfoUI.Model;
using DeviceInfoUI.ViewModel;
using Xunit;

namespace Tests.DeviceInfoUI {
	public class DeviceInfoTests {
		[Fact]
		public void RequestsCarryTheSelectedDevicesUnitId() {
			var vViewModel = new DeviceInfoViewModel_t();
			vViewModel.AddDevice(new DeviceInfo_t("Unit", "2.10", 250, 1000, new UniqueDeviceId_t { DeviceId = 7 }));
			vViewModel.AddDevice(new DeviceInfo_t("Card", "", 10, 20, new UniqueDeviceId_t { VolumePrefix = "E:" }));
			var vUpdated = new List<uint>();
			var vEdited = new List<uint?>();
			vViewModel.UpdateDevice += aUnitId => vUpdated.Add(aUnitId);
			vViewModel.EditDeviceTransferSettings += aUnitId => vEdited.Add(aUnitId);

			vViewModel.CurrentDeviceIndex = 0;
			vViewModel.UpdateDeviceCommand.Execute(null);
			vViewModel.EditDeviceTransferSettingsCommand.Execute(null);
			// Removable media has no unit ID: it cannot be updated, and its settings request has none.
			vViewModel.CurrentDeviceIndex = 1;
			vViewModel.UpdateDeviceCommand.Execute(null);
			vViewModel.EditDeviceTransferSettingsCommand.Execute(null);

			Assert.Equal(new uint[] { 7 }, vUpdated);
			// The null entry comes from the second device's settings request, made after selecting
			// index 1.
			Assert.Equal(new uint?[] { 7, null }, vEdited);
		}
	}
}
