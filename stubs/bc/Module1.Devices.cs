// Stand-in for the one removable unit the engine can see (devices are outside this program). The
// folder that the environment variable BC_DEVICE_FOLDER names (none by default) stands for a
// mass-storage unit on drive U:, which the drive search finds through MassStorageFactory_t; its
// name is the folder's, and its user data is the GPX file UserData.gpx in that folder. With no
// folder named, or one that doesn't exist, no unit is found.
// The unit's transfers: a receive reads the file (Module1.Gpx.cs) into the device's database (the
// first one becomes it; later ones replace its items with the notices), a send writes the device's
// database to the file; the device hears the end through the main window's queue, as from the
// engine's transfer thread; a send applies the unit's transfer settings (Simplify Tracks: each track
// keeps at most the maximum track points). A file that can't be read or written ends the transfer with its error,
// which goes to the error log; a unit whose file can't be read is an empty unit, as one with none. The device's store (user-data store, Module1.UserData.cs) is its
// database; a change to it asks the device for a send (DataDevice_t.UpdateDatabase).
using System;
using System.Collections.Generic;
using System.IO;
using bc;

internal unsafe partial class Module1
{
	private const string cMassStorageDrive = "U:\\";

	/// <summary>The folder that stands for the unit, or null when none is named or it doesn't exist.</summary>
	internal static string GetMassStorageFolder()
	{
		string vFolder = Environment.GetEnvironmentVariable("BC_DEVICE_FOLDER");
		return string.IsNullOrEmpty(vFolder) || !Directory.Exists(vFolder) ? null : Path.GetFullPath(vFolder);
	}

	/// <summary>The unit's drive letter while its folder is there.</summary>
	internal static IEnumerable<char> GetMassStorageDriveLetters()
	{
		return GetMassStorageFolder() == null ? new char[0] : new char[] { cMassStorageDrive[0] };
	}

	/// <summary>The unit on the drive root (a 4-byte block keeping its folder, which holds user data); none on any other root.</summary>
	internal static gdx.DorlerenMassStorage_t* OpenMassStorage(string aRoot)
	{
		string vFolder = GetMassStorageFolder();
		if (vFolder == null || !string.Equals(aRoot, cMassStorageDrive, StringComparison.OrdinalIgnoreCase))
		{
			return null;
		}
		gdx.DorlerenMassStorage_t* vUnit = (gdx.DorlerenMassStorage_t*)@new(4u);
		*(int*)vUnit = 0;
		EngineStandIn_t.Keep("MassStorageFolder", (IntPtr)vUnit, vFolder);
		EngineStandIn_t.Keep("UserDataFolder", (IntPtr)vUnit, true);
		return vUnit;
	}

	/// <summary>The unit's name (its folder's), drive, unit id (from its folder's path), software version and part number (none).</summary>
	internal static void GetMassStorageIdentity(gdx.DorlerenMassStorage_t* aUnit, out string aName, out string aDrive, out uint aUnitId, out ushort aSoftwareVersion, out string aPartNumber)
	{
		string vFolder = EngineStandIn_t.Answer<string>("MassStorageFolder", (IntPtr)aUnit) ?? string.Empty;
		aName = Path.GetFileName(vFolder.TrimEnd(Path.DirectorySeparatorChar));
		aDrive = cMassStorageDrive;
		aUnitId = 2166136261u;
		foreach (char vChar in vFolder)
		{
			aUnitId = (aUnitId ^ vChar) * 16777619u;
		}
		aSoftwareVersion = 0;
		aPartNumber = string.Empty;
	}

	/// <summary>The unit's identity in the engine's form: no header or locations set (the unit id is the device's own).</summary>
	internal static win.UniqueDeviceId_t* GetMassStorageUniqueDeviceId(gdx.DorlerenMassStorage_t* aUnit)
	{
		return (win.UniqueDeviceId_t*)EmptyBlock("MassStorageUniqueDeviceId", (IntPtr)aUnit, 64u);
	}

	/// <summary>A device's details for the device information window: its name, software version and, for a unit, its drive's free and total space in MB.</summary>
	internal static void GetDeviceDetails(DataDevice_t aDataDevice, ref string aName, ref string aSoftwareVersion, ref ulong? aFreeSpace, ref ulong? aTotalSpace)
	{
		aName = aDataDevice.DeviceName ?? string.Empty;
		if (aDataDevice.HasSoftwareVersion)
		{
			aSoftwareVersion = (aDataDevice.SoftwareVersion() / 100.0).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
		}
		string vFile = UnitFile(aDataDevice);
		if (vFile != null)
		{
			DriveInfo vDrive = new DriveInfo(Path.GetPathRoot(vFile));
			aFreeSpace = (ulong)vDrive.AvailableFreeSpace / 1048576;
			aTotalSpace = (ulong)vDrive.TotalSize / 1048576;
		}
	}

	// ---- The device registry (Device Transfer Settings): an entry of 732 bytes for each device found
	// that has a unit id, its unit id at 188 and its name kept for it; its transfer settings are
	// slots at 284, 372, 460, 548 and 636 (each value at 80 in its slot, as GetBoolValue reads), as
	// the entry held them when it was last let go for that unit.

	internal static Standard.DeviceEntry* ReadDeviceRegistry(Standard.DeviceEntry* aEntries)
	{
		List<Device_t> vDevices = GetDeviceManager().Devices.FindAll(aDevice => aDevice.HasUnitId);
		byte* vFirst = vDevices.Count == 0 ? null : (byte*)memset(@new((uint)(732 * vDevices.Count)), 0, 732 * vDevices.Count);
		for (int vIndex = 0; vIndex < vDevices.Count; vIndex++)
		{
			byte* vEntry = vFirst + 732 * vIndex;
			byte[] vKept = EngineStandIn_t.Answer<byte[]>("DeviceRegistry", vDevices[vIndex].UnitId());
			if (vKept != null)
			{
				System.Runtime.InteropServices.Marshal.Copy(vKept, 0, (IntPtr)vEntry, 732);
			}
			else
			{
				// A unit's settings start with every option off and the most track points allowed.
				*(int*)(vEntry + 636 + 80) = 10000;
			}
			*(uint*)(vEntry + 188) = vDevices[vIndex].UnitId();
			EngineStandIn_t.Keep("DeviceRegistryName", (IntPtr)vEntry, vDevices[vIndex].Name);
		}
		((int*)aEntries)[0] = (int)vFirst;
		((int*)aEntries)[1] = ((int*)aEntries)[2] = (int)(vFirst + 732 * vDevices.Count);
		return aEntries;
	}

	internal static string GetDeviceRegistryName(gdx.DeviceRegistry_t* aDevice)
	{
		return EngineStandIn_t.Answer<string>("DeviceRegistryName", (IntPtr)aDevice);
	}

	/// <summary>An entry let go: its settings are kept for its unit.</summary>
	internal static void ReleaseDeviceRegistryEntry(gdx.DeviceRegistry_t* aDevice)
	{
		byte[] vEntry = new byte[732];
		System.Runtime.InteropServices.Marshal.Copy((IntPtr)aDevice, vEntry, 0, 732);
		EngineStandIn_t.Keep("DeviceRegistry", *(uint*)((byte*)aDevice + 188), vEntry);
	}

	internal static int* nqs(win.IntSettingView* aSetting)
	{
		return (int*)((byte*)aSetting + 80);
	}

	/// <summary>The unit's device file pointer holder (a zeroed pointer: no device file).</summary>
	internal static App.Core.FileIntfPointer* GetMassStorageDeviceFile(gdx.DorlerenMassStorage_t* aUnit)
	{
		return (App.Core.FileIntfPointer*)EmptyBlock("MassStorageDeviceFile", (IntPtr)aUnit, (uint)sizeof(IntPtr));
	}

	private static bool sReceiving;

	/// <summary>The device the transfer was made for (ConstructSyncTransfer keeps it).</summary>
	private static DataDevice_t TransferDevice(void* aTransfer)
	{
		object[] vArgs = EngineStandIn_t.Answer<object[]>("ConstructSyncTransfer", (IntPtr)aTransfer);
		return vArgs == null ? null : vArgs[0] as DataDevice_t;
	}

	/// <summary>The unit's GPX file, or null for a device that is no stand-in unit.</summary>
	private static string UnitFile(DataDevice_t aDevice)
	{
		if (aDevice == null)
		{
			return null;
		}
		NativeInterop.DevicePointer vUnit = new NativeInterop.DevicePointer();
		aDevice.PhysicalDevicePtr(ref vUnit);
		using (vUnit)
		{
			string vFolder = EngineStandIn_t.Answer<string>("MassStorageFolder", (IntPtr)vUnit.Get());
			return vFolder == null ? null : Path.Combine(vFolder, "UserData.gpx");
		}
	}

	/// <summary>What a transfer moves: one entry (the unit's file) for a unit, none for other devices.</summary>
	private static Standard.NativeBufferRange* TransferEntries(void* aTransfer)
	{
		Standard.NativeBufferRange* vRange = (Standard.NativeBufferRange*)memset(@new(12u), 0, 12);
		vRange->mLastEntry = UnitFile(TransferDevice(aTransfer)) == null ? 0 : 1;
		return vRange;
	}

	internal static Standard.NativeBufferRange* CreateReceiveUserData(GpsDataTransfer_t* aTransfer)
	{
		return TransferEntries(aTransfer);
	}

	internal static Standard.NativeBufferRange* CreateSendUserData(GpsDataTransfer_t* aTransfer, gdb.Database_t* aData)
	{
		return TransferEntries(aTransfer);
	}

	/// <summary>The device's store is its database (at 76 in the device database); its changes ask the device for a send.</summary>
	internal static JournaledDeviceDataStore_t* ConstructDeviceDataStore(JournaledDeviceDataStore_t* aPtr, gfi.Database_t* aDatabase, DataDevice_t aDevice)
	{
		ForgetStore((DataStore_t*)aPtr);
		EngineStandIn_t.Keep("StoreDatabase", (IntPtr)aPtr, (IntPtr)(*(gdb.Database_t**)((byte*)aDatabase + 76)));
		DatabaseEventsImpl_t vEvents = SavingEvents(() => { if (!sReceiving) aDevice.UpdateDatabase(); });
		ConstructDatabaseEventsObserver(null, vEvents, (DataStore_t*)aPtr);
		return aPtr;
	}

	/// <summary>A send writes the device's database to the unit's file, a receive reads the file into the device.</summary>
	internal static void StartFileTransfer(SyncTransfer_t* aTransfer, Standard.NativeBufferRange* aUserData, gdx.XferDirection_t aDirection, bool aSending)
	{
		DataDevice_t vDevice = TransferDevice(aTransfer);
		string vFile = UnitFile(vDevice);
		Action vFinished;
		try
		{
			if (aSending)
			{
				bool vStrip = SettingOn(vDevice, 284);
				WriteGpxDatabase(vFile, vDevice.GdbDatabase(), SentTrackPoints(vDevice), vStrip, vStrip && SettingOn(vDevice, 372));
				vFinished = vDevice.FinishedSending;
			}
			else
			{
				ReceiveUnitFile(vDevice, vFile);
				vFinished = vDevice.FinishedReceiving;
			}
		}
		catch (Exception vException) when (vException is IOException || vException is InvalidDataException || vException is UnauthorizedAccessException)
		{
			AppLifeCycle.Errors.LogNonFatalError(vException, (aSending ? "Sending to " : "Receiving from ") + vFile + " failed.");
			vFinished = aSending ? (Action)vDevice.FinishedSendingWithError : vDevice.FinishedReceivingWithError;
		}
		GetApplication().MainWindowHandle.BeginInvoke(vFinished);
	}

	/// <summary>The most points a track sent to the unit keeps: with Simplify Tracks on in the settings kept for its unit (slot 548), their maximum track points (slot 636); else no limit (0).</summary>
	private static int SentTrackPoints(DataDevice_t aDevice)
	{
		return SettingOn(aDevice, 548) ? BitConverter.ToInt32(EngineStandIn_t.Answer<byte[]>("DeviceRegistry", aDevice.UnitId()), 636 + 80) : 0;
	}

	/// <summary>Whether the on/off setting in the slot (284 Strip Shaping Points, 372 Also Send the Original Route, 548 Simplify Tracks) is on in the settings kept for the unit.</summary>
	private static bool SettingOn(DataDevice_t aDevice, int aSlot)
	{
		byte[] vSettings = aDevice.HasUnitId ? EngineStandIn_t.Answer<byte[]>("DeviceRegistry", aDevice.UnitId()) : null;
		return vSettings != null && vSettings[aSlot + 80] != 0;
	}

	private static void GiveDatabase(DataDevice_t aDevice, gdb.Database_t* aData)
	{
		gfi.Database_t* vDatabase = (gfi.Database_t*)memset(@new(276u), 0, 276);
		*(gdb.Database_t**)((byte*)vDatabase + 76) = aData;
		aDevice.Database(new NativeInterop.DatabasePointer(vDatabase));
	}

	private static void ReceiveUnitFile(DataDevice_t aDevice, string aFile)
	{
		gdb.Database_t* vRead;
		try
		{
			vRead = File.Exists(aFile) ? ReadGpxDatabase(aFile) : ConstructDatabase((gdb.Database_t*)@new(SizeOfDatabase()));
		}
		catch (Exception) when (aDevice.GdbDatabase() == null)
		{
			// A unit whose file can't be read still gets its own (empty) store, as with no file.
			GiveDatabase(aDevice, ConstructDatabase((gdb.Database_t*)@new(SizeOfDatabase())));
			throw;
		}
		if (aDevice.GdbDatabase() == null)
		{
			GiveDatabase(aDevice, vRead);
			return;
		}
		sReceiving = true;
		try
		{
			DataStore_t* vStore = aDevice.DataStore;
			foreach (string vTable in UserTables)
			{
				foreach (IntPtr vId in new List<IntPtr>(UserTable(vTable, StoreDatabase(vStore)).Keys))
				{
					EraseItem(vStore, vTable, vId);
				}
				foreach (KeyValuePair<IntPtr, IntPtr> vItem in UserTable(vTable, vRead))
				{
					InsertItem(vStore, vTable, vItem.Key, vItem.Value);
				}
			}
		}
		finally
		{
			sReceiving = false;
		}
	}
}
