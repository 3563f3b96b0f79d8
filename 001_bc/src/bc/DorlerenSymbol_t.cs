namespace bc
{
	/// <summary>
	/// The waypoint symbols this program gives its own kinds of waypoint (base station, video
	/// waypoint, annotation); the page manager and the data properties page tell the kind by them.
	/// The code shows no values: each is its own, past the range of the device symbol ids.
	/// </summary>
	internal enum DorlerenSymbol_t
	{
		BaseCamp_Basecamp_Basecamp_Ba = 0x10000,
		BaseCamp_Waypoint_Video,
		BaseCamp_Annotation
	}
}
