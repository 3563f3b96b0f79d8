/*
 * A don't-show-again dialog with an information icon and an OK button that explains leaving full
 * screen. ShouldDisplay reads a user option, and SaveSettings writes the inverse of the checkbox
 * back to it.
 */
namespace bc
{
	using System.Runtime.InteropServices;

	internal class FullScreenTipDialog_t : DontShowThisMessageAgainDialog_t
	{
		/// <summary>
		/// Tells, on entering full screen mode, how to leave it.
		/// </summary>
		public FullScreenTipDialog_t(System.Windows.Forms.Form aOwner) : base(aOwner)
		{
			DisplayMode(System.Drawing.SystemIcons.Information, System.Windows.Forms.MessageBoxButtons.OK);
			Text = Module1.GetResourceManager().GetString("Full Screen");
			mMessageLabel.Text = Module1.GetResourceManager().GetString("Full screen tip message");
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool ShouldDisplay()
		{
			return Module1.GetUserSettings().ApplicationOptions.ShowFullScreenTipDialog;
		}

		protected override void SaveSettings()
		{
			// Ticking the box: DoNotShowAgain is true, num is 0, and the option becomes false, so
			// the tip stops showing.
			byte num = (byte) (!base.DoNotShowAgain ? 1 : 0);
			Module1.GetUserSettings().ApplicationOptions.ShowFullScreenTipDialog = num != 0;
		}
	}
}
