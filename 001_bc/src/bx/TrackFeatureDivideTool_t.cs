#region

using bc;

#endregion

namespace bx;

internal class TrackFeatureDivideTool_t : FeatureDivideTool_t
{
	private TrackDivide_t mTrackDivide;
}
