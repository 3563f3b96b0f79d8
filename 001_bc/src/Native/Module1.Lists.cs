using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using bc;

/// <summary>
/// The data lists' glue: their columns by data type, the keys and files dropped on them, cutting
/// and deleting their selected rows, and the program's data folder.
/// </summary>
internal partial class Module1
{
	/// <summary>The first column after aAfter whose tag is the data type, or null.</summary>
	internal static ColumnHeader FindColumn(ListView.ColumnHeaderCollection aColumns, DataColumnType_t aType, int aAfter)
	{
		for (int vIndex = aAfter + 1; vIndex < aColumns.Count; vIndex++)
		{
			if (aColumns[vIndex].Tag is DataColumnType_t && (DataColumnType_t)aColumns[vIndex].Tag == aType)
			{
				return aColumns[vIndex];
			}
		}
		return null;
	}

	/// <summary>The dropped file names, as a list of its own.</summary>
	internal static string[] ToStringList(string[] aFiles)
	{
		return aFiles == null ? new string[0] : (string[])aFiles.Clone();
	}

	internal static UserDataKey_t FirstUserDataKey(IList<UserDataKey_t> aKeys)
	{
		return aKeys[0];
	}

	/// <summary>
	/// Dropped data goes into a route (points, routes or tracks) or a track (any data) under the
	/// cursor: that is a link; anywhere else nothing is dropped.
	/// </summary>
	internal static DragDropEffects GetDragDropEffect(DisplayGroupDataDragDrop_t aData, ListViewItem aItem)
	{
		if (aItem == null || aData.UserDataList.Count == 0)
		{
			return DragDropEffects.None;
		}
		if (aItem.Tag is TrackTag_t)
		{
			return DragDropEffects.Link;
		}
		if (aItem.Tag is RouteTag_t)
		{
			switch (FirstUserDataKey(aData.UserDataList).Type)
			{
				case UserDataKey_t.Type_t.eWaypoint:
				case UserDataKey_t.Type_t.eGeoCache:
				case UserDataKey_t.Type_t.eGeotaggedPhoto:
				case UserDataKey_t.Type_t.eRoute:
				case UserDataKey_t.Type_t.eTrack:
					return DragDropEffects.Link;
			}
		}
		return DragDropEffects.None;
	}

	/// <summary>Removes the selected data through aRemove; once removed, the list selects nothing.</summary>
	internal static void RemoveSelectedItems(ListView aList, RemoveItemsDel aRemove)
	{
		if (aRemove())
		{
			aList.SelectedIndices.Clear();
		}
	}

	/// <summary>"City, State, Country", leaving out the empty parts.</summary>
	internal static string FormatCityName(string aCity, string aState, string aCountry)
	{
		List<string> vParts = new List<string>();
		foreach (string vPart in new[] { aCity, aState, aCountry })
		{
			if (!string.IsNullOrEmpty(vPart))
			{
				vParts.Add(vPart);
			}
		}
		return string.Join(", ", vParts.ToArray());
	}

	/// <summary>The list's image at aIndex; none there (or no list) gives null.</summary>
	internal static System.Drawing.Image GetImageFromList(System.Windows.Forms.ImageList aList, int aIndex)
	{
		return aList != null && aIndex >= 0 && aIndex < aList.Images.Count ? aList.Images[aIndex] : null;
	}

	/// <summary>The panel's row control under the client point, or null.</summary>
	internal static object FindItemAtPoint(System.Drawing.Point aClientPt, bc.DoubleBufferedTableLayout_t aDataPanel)
	{
		return aDataPanel.GetChildAtPoint(aClientPt);
	}

	/// <summary>The user's data folder of the program, by the company and product it names; made when missing.</summary>
	internal static string GetAppDataPath()
	{
		return Directory.CreateDirectory(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.CompanyName), Application.ProductName)).FullName;
	}

	/// <summary>
	/// Selects the item a list key names (its tag found by the key text, by the key's kind); true
	/// when there is such an item.
	/// </summary>
	internal static unsafe bool SetSelectionFromTag(SelectionImpl_t* aImpl, UserDataKey_t aKey)
	{
		object vTag;
		switch (aKey.Type)
		{
		case UserDataKey_t.Type_t.eWaypoint:
		case UserDataKey_t.Type_t.eGeoCache:
		case UserDataKey_t.Type_t.eGeotaggedPhoto:
			vTag = WaypointTag_t.Waypoint(aKey.Name);
			break;
		case UserDataKey_t.Type_t.eRoute:
			vTag = RouteTag_t.Route(aKey.Name);
			break;
		case UserDataKey_t.Type_t.eTrack:
			vTag = TrackTag_t.Track(aKey.Name);
			break;
		case UserDataKey_t.Type_t.Kml:
			vTag = KmlOverlayTag_t.Overlay(aKey.Name);
			break;
		case UserDataKey_t.Type_t.Jnx:
			vTag = JnxOverlayTag_t.Overlay(aKey.Name);
			break;
		default:
			vTag = null;
			break;
		}
		if (vTag == null)
		{
			return false;
		}
		SetSelectionFromTag(aImpl, vTag);
		return true;
	}

	/// <summary>Whether the data store holds an entry of that name.</summary>
	internal static unsafe bool HasDataStoreEntry(DataStore_t* aDataStore, string aName)
	{
		return vpf(aDataStore, aName);
	}

	internal static unsafe void InsertWaypointWithDataStore(WaypointFactory_t* aFactory, ref NativeInterop.WaypointIdHandle2 aWaypoint, DataStore_t* aDataStore, FindResult_t aFindResult)
	{
		vqu(aFactory, ref aWaypoint, aDataStore, aFindResult);
	}

	/// <summary>Gives each waypoint the category (once); the tag saves itself when its categories change.</summary>
	internal static void AddCategory(List<WaypointTag_t> aWaypoints, string aCategoryName)
	{
		foreach (WaypointTag_t vWaypoint in aWaypoints)
		{
			if (!vWaypoint.UserCategories.Contains(aCategoryName))
			{
				List<string> vCategories = new List<string>(vWaypoint.UserCategories);
				vCategories.Add(aCategoryName);
				vWaypoint.UserCategories = vCategories;
			}
		}
	}

	/// <summary>Takes the category (by name) from each waypoint that has it.</summary>
	internal static void RemoveCategory(List<WaypointTag_t> aWaypoints, string aCategoryName)
	{
		foreach (WaypointTag_t vWaypoint in aWaypoints)
		{
			if (vWaypoint.UserCategories.Contains(aCategoryName))
			{
				List<string> vCategories = new List<string>(vWaypoint.UserCategories);
				vCategories.RemoveAll(delegate(string aName) { return aName == aCategoryName; });
				vWaypoint.UserCategories = vCategories;
			}
		}
	}

	/// <summary>
	/// The adventure data list's observer (12 bytes): the forwarders of its database changes reach
	/// the list's events through the handle it keeps 8 bytes in.
	/// </summary>
	internal static unsafe AdventureUserDataListObserver_t* ConstructAdventureUserDataListObserver(AdventureUserDataListObserver_t* aMemory, DatabaseEventsImpl_t aEvents)
	{
		*(long*)aMemory = 0;
		*(int*)((byte*)aMemory + 8) = (int)System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(aEvents));
		return aMemory;
	}

	/// <summary>
	/// The data list's Sort By menu, built on each opening: one item a column of the list's current
	/// filter (its Tag the column, the sort column checked), then the two sort orders (the current
	/// one checked), clicked through the handlers handed over.
	/// </summary>
	internal static void FillSortByMenu(FolderDataList_t aFolderDataList, ToolStripMenuItem aSortByMenuItem, EventHandler aSortByItemClicked, EventHandler aSortOrderClicked)
	{
		FolderDataListCache_t vCache = aFolderDataList.DataCache;
		aSortByMenuItem.DropDownItems.Clear();
		foreach (ColumnHeader vColumn in aFolderDataList.Columns)
		{
			ToolStripMenuItem vItem = new ToolStripMenuItem(string.IsNullOrEmpty(vColumn.Text) ? vColumn.Name : vColumn.Text, null, aSortByItemClicked);
			vItem.Tag = vColumn;
			vItem.Checked = vColumn == vCache.SortByColumn;
			aSortByMenuItem.DropDownItems.Add(vItem);
		}
		aSortByMenuItem.DropDownItems.Add(new ToolStripSeparator());
		foreach (SortOrder vOrder in new[] { SortOrder.Ascending, SortOrder.Descending })
		{
			ToolStripMenuItem vItem = new ToolStripMenuItem(GetResourceManager().GetString(vOrder.ToString()), null, aSortOrderClicked);
			vItem.Checked = vOrder == vCache.SortOrder;
			aSortByMenuItem.DropDownItems.Add(vItem);
		}
	}

	/// <summary>The main window's View > Sort By: the same menu as the data list's.</summary>
	internal static void BuildSortByMenu(FolderDataList_t aFolderDataList, ToolStripMenuItem aSortByMenuItem, EventHandler aSortByItemClicked, EventHandler aSortOrderClicked)
	{
		FillSortByMenu(aFolderDataList, aSortByMenuItem, aSortByItemClicked, aSortOrderClicked);
	}
}
