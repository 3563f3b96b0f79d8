using bc;

/// <summary>
/// The route and track vectors the profile plots take (begin, end and capacity pointers at 0, 4
/// and 8, 4-byte iterators), the quick search the route dialog's boxes use, and the find view
/// the quick search's "more" opens.
/// </summary>
internal unsafe partial class Module1
{
	/// <summary>Grows the vector's storage to hold aCount more iterators (by half again at least), moving those it holds.</summary>
	private static void ReserveIteratorVector(int* aList, int aCount)
	{
		int vSize = (aList[1] - aList[0]) >> 2;
		int vCapacity = (aList[2] - aList[0]) >> 2;
		if (vSize + aCount <= vCapacity)
		{
			return;
		}
		int vNewCapacity = vCapacity + vCapacity / 2;
		if (vNewCapacity < vSize + aCount)
		{
			vNewCapacity = vSize + aCount;
		}
		int* vStorage = (int*)@new((uint)(vNewCapacity * 4));
		for (int vIndex = 0; vIndex < vSize; vIndex++)
		{
			vStorage[vIndex] = ((int*)aList[0])[vIndex];
		}
		if (aList[0] != 0)
		{
			delete(aList[0]);
		}
		aList[0] = (int)vStorage;
		aList[1] = (int)(vStorage + vSize);
		aList[2] = (int)(vStorage + vNewCapacity);
	}

	internal static void ReserveRouteCapacity(Standard.RouteList2* aList, int aCount)
	{
		ReserveIteratorVector((int*)aList, aCount);
	}

	internal static void ReserveTrackCapacity(Standard.TrackList2* aList, int aCount)
	{
		ReserveIteratorVector((int*)aList, aCount);
	}

	/// <summary>An iterator is the one pointer to the element it stands on: a copy takes it.</summary>
	internal static void ConstructRouteIterator(gdb.rte_iterator* aInsertSlot, gdb.rte_iterator* aSource)
	{
		*(int*)aInsertSlot = *(int*)aSource;
	}

	internal static void ConstructTrackIterator(gdb.trk_iterator* aInsertSlot, gdb.trk_iterator* aSource)
	{
		*(int*)aInsertSlot = *(int*)aSource;
	}

	/// <summary>The find view searches aText for its best results of each type.</summary>
	internal static void OpenFindView(string aText)
	{
		FindController_t.Instance.SearchText = aText;
		FindController_t.Instance.FindTopResults();
	}

	/// <summary>A waypoint id of its own, copied from aId (ids are plain blocks here).</summary>
	internal static gdb.WaypointId_t* CopyWaypointId(gdb.WaypointId_t* aId)
	{
		return (gdb.WaypointId_t*)memmove(@new((uint)sizeof(gdb.WaypointId_t)), aId, (uint)sizeof(gdb.WaypointId_t));
	}

	/// <summary>A local date and time as native time: whole seconds since 1989-12-31 00:00 UTC (the program's GPS zero).</summary>
	internal static void ToNativeTime(System.DateTime aLocalTime, App.Core.Time_t* aTime)
	{
		*(long*)aTime = (long)(aLocalTime.ToUniversalTime() - new System.DateTime(1989, 12, 31, 0, 0, 0, System.DateTimeKind.Utc)).TotalSeconds;
	}
}
