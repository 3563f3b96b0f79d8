using System;
using System.Collections.Generic;
using Microsoft.Win32;

/// <summary>
/// The program's registry keys (win.RegKey_t): each a 4-byte block from @new standing for an open
/// key of the current user's registry. A super key that is no open key here is the program's own
/// key (RegistryConstants.REGISTRY_KEY_DORLEREN).
/// </summary>
internal unsafe partial class Module1
{
	private static readonly Dictionary<IntPtr, RegistryKey> mRegistryKeys = new Dictionary<IntPtr, RegistryKey>();

	private static RegistryKey OpenKey(win.RegKey_t* aKey)
	{
		lock (mRegistryKeys)
		{
			RegistryKey vKey;
			return mRegistryKeys.TryGetValue((IntPtr)aKey, out vKey) ? vKey : null;
		}
	}

	/// <summary>Opens (creating when missing) aName under aSuperKey; aAccess 7 and above opens it writable.</summary>
	internal static win.RegKey_t* CreateRegistryKey(win.RegKey_t* aSuperKey, string aName, uint aAccess)
	{
		RegistryKey vSuper = OpenKey(aSuperKey);
		string vPath = vSuper == null ? BaseCamp.Infrastructure.Common.RegistryConstants.REGISTRY_KEY_DORLEREN + "\\" + aName : aName;
		RegistryKey vKey = (vSuper ?? Registry.CurrentUser).CreateSubKey(vPath);
		win.RegKey_t* vHandle = (win.RegKey_t*)@new(4u);
		*(int*)vHandle = 0;
		lock (mRegistryKeys)
		{
			mRegistryKeys[(IntPtr)vHandle] = vKey;
		}
		return vHandle;
	}

	internal static void CloseRegistryKey(win.RegKey_t* aKey)
	{
		RegistryKey vKey = OpenKey(aKey);
		if (vKey != null)
		{
			lock (mRegistryKeys)
			{
				mRegistryKeys.Remove((IntPtr)aKey);
			}
			vKey.Close();
		}
	}

	/// <summary>The int value aValueName of subkey aSubkey; aDefault when either is missing or not a number.</summary>
	internal static int ReadRegistryInt(win.RegKey_t* aKey, string aSubkey, string aValueName, int aDefault)
	{
		RegistryKey vKey = OpenKey(aKey);
		using (RegistryKey vSubkey = vKey == null ? null : vKey.OpenSubKey(aSubkey))
		{
			object vValue = vSubkey == null ? null : vSubkey.GetValue(aValueName);
			return vValue is int ? (int)vValue : aDefault;
		}
	}

	internal static void WriteRegistryInt(win.RegKey_t* aKey, string aSubkey, string aValueName, int aValue)
	{
		RegistryKey vKey = OpenKey(aKey);
		if (vKey != null)
		{
			using (RegistryKey vSubkey = vKey.CreateSubKey(aSubkey))
			{
				vSubkey.SetValue(aValueName, aValue, RegistryValueKind.DWord);
			}
		}
	}

	internal static void RemoveRegistrySubkeys(win.RegKey_t* aKey)
	{
		RegistryKey vKey = OpenKey(aKey);
		if (vKey != null)
		{
			foreach (string vName in vKey.GetSubKeyNames())
			{
				vKey.DeleteSubKeyTree(vName);
			}
		}
	}

	private static win.Registry_t* mSettingsRegistry;

	/// <summary>
	/// The program's settings block (313 bytes, made once): the "use local time zone" setting's
	/// value at 80 and its set flag at 81 (the local zone until the user picks another), the custom
	/// time zone's key at 208 and its set flag at 312.
	/// </summary>
	internal static win.Registry_t* GetRegistry()
	{
		if (mSettingsRegistry == null)
		{
			byte* vBlock = (byte*)@new(313u);
			for (int vIndex = 0; vIndex < 313; vIndex++)
			{
				vBlock[vIndex] = 0;
			}
			vBlock[80] = 1;
			mSettingsRegistry = (win.Registry_t*)vBlock;
		}
		return mSettingsRegistry;
	}

	/// <summary>The value of a bool setting (at 80 in its view), such as the settings' "use local time zone" one.</summary>
	internal static byte* GetBoolValue(win.BoolSettingView* aSettings)
	{
		return (byte*)aSettings + 80;
	}
}
