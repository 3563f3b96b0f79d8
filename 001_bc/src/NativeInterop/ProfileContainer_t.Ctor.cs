namespace bc
{
	partial class ProfileContainer_t
	{
		/// <summary>
		/// The container holds its native black colour (opaque, alpha in the high byte) for the
		/// life of the control.
		/// </summary>
		public unsafe ProfileContainer_t()
		{
			gdi.Color_t* vBlack = (gdi.Color_t*)Module1.@new(4u);
			vBlack->Value = unchecked((int)0xFF000000);
			mcBlack = new NativeInterop.ColorHandle(vBlack);
		}
	}
}
