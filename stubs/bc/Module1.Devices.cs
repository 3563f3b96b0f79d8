// Stand-in for the one removable unit the engine can see (devices are outside this program). The
// folder that the environment variable BC_DEVICE_FOLDER names (none by default) stands for a
// mass-storage unit on drive U:, which the drive search finds through MassStorageFactory_t; its
// name is the folder's, and its user data is the GPX file UserData.gpx in that folder. With no
// folder named, or one that doesn't exist, no unit is found.
using System;
using System.Collections.Generic;
using System.IO;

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

	/// <summary>The unit's device file pointer holder (a zeroed pointer: no device file).</summary>
	internal static App.Core.FileIntfPointer* GetMassStorageDeviceFile(gdx.DorlerenMassStorage_t* aUnit)
	{
		return (App.Core.FileIntfPointer*)EmptyBlock("MassStorageDeviceFile", (IntPtr)aUnit, (uint)sizeof(IntPtr));
	}
}
