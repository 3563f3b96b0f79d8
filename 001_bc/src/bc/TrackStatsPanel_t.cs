using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The panel that the track properties tabs keep for the track's statistics, laid out by
	/// their designer code: one line per figure, in the user's units.
	/// </summary>
	internal class TrackStatsPanel_t : Panel
	{
		private readonly Label mStatsLabel;

		public TrackStatsPanel_t()
		{
			mStatsLabel = new Label();
			mStatsLabel.AutoSize = true;
			mStatsLabel.Dock = DockStyle.Fill;
			Controls.Add(mStatsLabel);
		}

		/// <summary>
		/// Shows the track's length, area, elapsed time, average speed and point count.
		/// </summary>
		public void ShowStats(TrackTag_t aTrack)
		{
			System.TimeSpan vElapsed = aTrack.ElapsedTime;
			mStatsLabel.Text = string.Join(System.Environment.NewLine, new string[] {
				"Length: " + Module1.FormatDistance(aTrack.Length),
				"Area: " + Module1.FormatArea(aTrack.Area),
				"Elapsed time: " + string.Format("{0}:{1:D2}:{2:D2}", (int)vElapsed.TotalHours, vElapsed.Minutes, vElapsed.Seconds),
				"Average speed: " + Module1.FormatSpeed(aTrack.AvgSpeed),
				"Points: " + aTrack.Points });
		}
	}
}
