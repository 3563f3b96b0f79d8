// Stand-in for the native engine's folder database on disk: the library's own lists and list
// folders (not trips) are kept in Lists.xml beside Library.gpx, each with its parent, its name and,
// for a list, the names of the library items it holds. The folder database's population reads the
// file (the start-up check has read the library's items by then); from then on each list or folder
// added, renamed or removed, and each item put into, taken out of or renamed in a list, writes it
// (not while the library's changes are not saved: Module1.Gpx.cs, SaveLibraryChanges).
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using bc;

internal unsafe partial class Module1
{
	private static string ListsFile()
	{
		return Path.Combine(GetAppDataPath(), "Lists.xml");
	}

	/// <summary>
	/// The lists and folders read back under the library, with those of their items that the
	/// library holds (read at the start-up check, before); then each change is written.
	/// </summary>
	internal static void OpenListsFile(FolderDatabaseImpl_t* aDatabase)
	{
		if (EngineStandIn_t.Answer<DatabaseEventsImpl_t>("ListsFileObserver", null) != null)
		{
			return;
		}
		using IDisposable vStartRead = PauseUndo();
		DatabaseEventsImpl_t vEvents = SavingEvents(SaveListsFile);
		EngineStandIn_t.Keep("ListsFileObserver", null, vEvents);
		Dictionary<string, DisplayGroup_t> vGroups = new Dictionary<string, DisplayGroup_t> { { "-1", GetFeatures().AllData } };
		foreach (XElement vEntry in File.Exists(ListsFile()) ? XDocument.Load(ListsFile()).Root.Elements() : new XElement[0])
		{
			DisplayGroup_t vParent;
			if (!vGroups.TryGetValue((string)vEntry.Attribute("Parent"), out vParent))
			{
				continue;
			}
			bool vFolder = vEntry.Name == "Folder";
			int vId = vFolder ? CreateFolderListFolder(aDatabase, FolderEntryId(vParent), (string)vEntry.Attribute("Name")) : CreateFolderList(aDatabase, FolderEntryId(vParent), (string)vEntry.Attribute("Name"));
			DisplayGroup_t vGroup = vFolder ? (DisplayGroup_t)GetFeatures().ListFolder(vId) : GetFeatures().List(vId);
			vGroup.SetParent(vParent);
			GetDisplayGroupManager().AddDisplayGroup(vGroup, false);
			vGroups[(string)vEntry.Attribute("Id")] = vGroup;
			foreach (XElement vItem in vEntry.Elements("Item"))
			{
				string vTable = (string)vItem.Attribute("Table");
				IntPtr vItemId = FindItemId(StoreDatabase(GetDataStore()), vTable, (string)vItem.Attribute("Name"));
				if (vItemId != IntPtr.Zero)
				{
					InsertItem(((ListTag_t)vGroup).DataStore, vTable, vItemId, UserTable(vTable, StoreDatabase(GetDataStore()))[vItemId]);
				}
			}
			WatchListItems(vGroup);
		}
		GetDisplayGroupManager().DisplayGroupAdded += (aGroup, aUserAdded) => { WatchListItems(aGroup); SaveListsFile(); };
		GetDisplayGroupManager().DisplayGroupRenamed += aGroup => SaveListsFile();
		GetDisplayGroupManager().DisplayGroupRemoved += aGroup => SaveListsFile();
	}

	private static void WatchListItems(DisplayGroup_t aGroup)
	{
		if (aGroup is ListTag_t)
		{
			ConstructDatabaseEventsObserver(null, EngineStandIn_t.Answer<DatabaseEventsImpl_t>("ListsFileObserver", null), ((ListTag_t)aGroup).DataStore);
		}
	}

	private static int FolderEntryId(DisplayGroup_t aGroup)
	{
		return aGroup is ListTag_t ? ((ListTag_t)aGroup).ListId : ((ListFolderTag_t)aGroup).ListFolderId;
	}

	/// <summary>Writes the lists where they changed (the program's own groups, added at the start, change nothing kept here).</summary>
	private static void SaveListsFile()
	{
		XElement vFile = new XElement("Lists");
		AddListEntries(vFile, GetFeatures().AllData);
		lock (sLibraryFileLock)
		{
			bool vUnchanged = File.Exists(ListsFile()) ? XNode.DeepEquals(XDocument.Load(ListsFile()).Root, vFile) : !vFile.HasElements;
			if (!vUnchanged && LibraryWritten())
			{
				vFile.Save(ListsFile());
			}
		}
	}

	/// <summary>The parent's own lists and folders (trips are the trip planner's), each before its children.</summary>
	private static void AddListEntries(XElement aFile, DisplayGroup_t aParent)
	{
		foreach (DisplayGroup_t vGroup in aParent.Children)
		{
			if (vGroup.GetType() != typeof(ListTag_t) && vGroup.GetType() != typeof(ListFolderTag_t))
			{
				continue;
			}
			XElement vEntry = new XElement(vGroup is ListTag_t ? "List" : "Folder", new XAttribute("Id", FolderEntryId(vGroup)), new XAttribute("Parent", FolderEntryId(aParent)), new XAttribute("Name", vGroup.Name));
			foreach (string vTable in vGroup is ListTag_t ? UserTables : new string[0])
			{
				foreach (IntPtr vId in UserTable(vTable, StoreDatabase(((ListTag_t)vGroup).DataStore)).Keys)
				{
					vEntry.Add(new XElement("Item", new XAttribute("Table", vTable), new XAttribute("Name", UserItemName((void*)vId))));
				}
			}
			aFile.Add(vEntry);
			AddListEntries(aFile, vGroup);
		}
	}
}
