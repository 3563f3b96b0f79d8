#region

using bc;

#endregion

namespace bc;

internal class TrackFeatureDivideTool_t : FeatureDivideTool_t
{
	private TrackDivide_t mTrackDivide;

	/// <summary>The divide tool of the tool belt's tracks: it divides the active track.</summary>
	public TrackFeatureDivideTool_t() : this(new TrackDivide_t())
	{
	}

	private TrackFeatureDivideTool_t(TrackDivide_t aTrackDivide) : base(aTrackDivide)
	{
		mTrackDivide = aTrackDivide;
	}
}
