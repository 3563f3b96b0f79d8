using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The panel that the track properties tabs keep for the track's statistics, laid out by
	/// their designer code.
	/// </summary>
	internal class TrackStatsPanel_t : Panel
	{
	}
}
