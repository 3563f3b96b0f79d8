namespace bc
{
	internal partial class DeviceTransferOptionPanel_t
	{
		public override string Text { get { return "Device Transfer"; } }
		public override string Description { get { return "Device Transfer"; } }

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
