using System.Windows.Forms;

namespace BaseCamp.Client
{
	/// <summary>
	/// The adventure properties balloon's details area (placed and sized by the balloon).
	/// </summary>
	internal class AdventureDetails_t : UserControl
	{
	}
}
