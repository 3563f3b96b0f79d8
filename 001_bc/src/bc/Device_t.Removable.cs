namespace bc
{
	internal abstract partial class Device_t
	{
		/// <summary>
		/// True for a device on removable media (a drive the user may eject).
		/// </summary>
		public bool Removable
		{
			get { return this is RemovableMedia_t; }
		}
	}
}
