namespace bc
{
	internal partial class DeviceTransferOptionPanel_t
	{
		/// <summary>
		/// The panel over the transfer settings of the known devices, listed by name, the given one
		/// selected (else the first).
		/// </summary>
		public DeviceTransferOptionPanel_t(uint? aUnitId)
		{
			mController = new DeviceTransferOptionPanelController_t();
			InitializeComponent();
			Register();
			mController.Initialize(aUnitId);
			mDeviceCombo.Items.AddRange(mController.DeviceNames());
			HandleSelectedDeviceChanged();
		}
	}
}
