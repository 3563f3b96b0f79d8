#region

using bc;

#endregion

namespace bc;

internal class TrackFeatureDivideTool_t : FeatureDivideTool_t
{
	private TrackDivide_t mTrackDivide;
}
