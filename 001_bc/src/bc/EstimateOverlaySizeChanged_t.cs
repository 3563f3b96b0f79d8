/*
 * Declares a callback that receives the estimated file size and area size, both already formatted
 * as strings.
 */
namespace bc
{
	internal delegate void EstimateOverlaySizeChanged_t(string aEstimateOverlayFileSize, string aEstimateOverlayAreaSize);
}
