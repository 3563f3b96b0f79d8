/*
 * Declares the data columns in a fixed order, starting at zero with eSymbol, so each member's int
 * value equals its position.
 */
namespace bc
{
	internal enum DataColumnType_t
	{
		eSymbol = 0,
		eName,
		eNotes,
		ePosition,
		eElevation,
		eDepth,
		eProximity,
		eTemperature,
		eDisplayMode,
		eDateModified,
		eDateCreated,
		eLength,
		eTime,
		eCourse,
		eViaPoints,
		eColor,
		ePoints,
		eStartTime,
		eElapsedTime,
		eArea,
		eAvgSpeed,
		eType,
		eAwesomeness,
		eDifficulty,
		eTerrain,
		eContainer,
		eLocation,
		ePlacedBy,
		eCode,
		eDownloadStatus,
		eDownloadDate,
		eProvider,
		eDrawOrder,
		eActivityProfileType,
		eDataType,
		eImageCount,
		eImageResolution,
		eLargestFile,
		eFoundStatus,
		/// <summary>
		/// As the fortieth member counted from eSymbol at 0, eCategories has the value 39.
		/// </summary>
		eCategories
	}
}
