/*
 * Declares a callback that receives the tile count status for the bounding box.
 */
using System.Windows.Forms;

namespace bc
{
	internal delegate void DownloadLimitsChanged_t(GeoServiceContracts.TileCountStatus_t aBoundingBoxStatus);
}
