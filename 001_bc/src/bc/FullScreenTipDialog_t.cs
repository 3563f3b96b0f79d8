namespace bc
{
	using System.Runtime.InteropServices;

	internal class FullScreenTipDialog_t : DontShowThisMessageAgainDialog_t
	{
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool ShouldDisplay()
		{
			// Read from the application options each time, so a saved change takes effect at the
			// next check.
			return Module1.GetUserSettings().ApplicationOptions.ShowFullScreenTipDialog;
		}

		protected override void SaveSettings()
		{
			// Stores the inverse of the checkbox: ticking "do not show again" saves false.
			byte num = (byte) (!base.DoNotShowAgain ? 1 : 0);
			Module1.GetUserSettings().ApplicationOptions.ShowFullScreenTipDialog = num != 0;
		}
	}
}
