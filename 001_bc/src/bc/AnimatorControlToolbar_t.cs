using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The playback toolbar of the main window's tool strip panel.
	/// </summary>
	internal class AnimatorControlToolbar_t : ToolStrip
	{
	}
}
