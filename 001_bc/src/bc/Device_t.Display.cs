namespace bc
{
	internal abstract partial class Device_t
	{
		/// <summary>
		/// The id the device information screens name the device by: its device id, unless a
		/// kind of device shows another one.
		/// </summary>
		public virtual string DisplayId
		{
			get { return DeviceId ?? string.Empty; }
		}

		/// <summary>True for a device that a drive's volume holds; only such devices override it.</summary>
		public virtual bool HasVolumePrefix
		{
			get { return false; }
		}

		/// <summary>The root of the device's volume, as in "E:\"; empty when it has none.</summary>
		public virtual string VolumePrefix
		{
			get { return string.Empty; }
		}
	}
}
