namespace bc
{
	internal partial class TripFolderTag_t
	{
		/// <summary>
		/// A trip's hubs stand in the trip's order of them, as the folder database keeps it;
		/// anything that is not a hub follows the hubs.
		/// </summary>
		private unsafe int SortHubs(DisplayGroup_t aLeft, DisplayGroup_t aRight)
		{
			ListFolderTag_t vLeft = aLeft as TripHubFolderTag_t;
			ListFolderTag_t vRight = aRight as TripHubFolderTag_t;
			if (vLeft == null || vRight == null)
			{
				return (vLeft == null ? 1 : 0) - (vRight == null ? 1 : 0);
			}
			return Module1.GetTripHubIndex(FolderDatabase, vLeft.ListFolderId).CompareTo(Module1.GetTripHubIndex(FolderDatabase, vRight.ListFolderId));
		}
	}

	internal partial class TripHubFolderTag_t
	{
		/// <summary>
		/// A hub's days stand in the trip's order of them, as the folder database keeps it (days
		/// are added before or after others, so the list ids do not give it); anything that is not
		/// a day list follows the days.
		/// </summary>
		private unsafe int SortDays(DisplayGroup_t aLeft, DisplayGroup_t aRight)
		{
			ListTag_t vLeft = aLeft as ListTag_t;
			ListTag_t vRight = aRight as ListTag_t;
			if (vLeft == null || vRight == null)
			{
				return (vLeft == null ? 1 : 0) - (vRight == null ? 1 : 0);
			}
			return Module1.GetTripDayIndex(FolderDatabase, vLeft.ListId).CompareTo(Module1.GetTripDayIndex(FolderDatabase, vRight.ListId));
		}
	}
}
