/*
 * Keeps the software-update bookkeeping in the current user's registry and decides when checks are
 * due. Updates.GetSettings loads one Settings_t on first use and returns that same object
 * afterwards. Each Store method changes fields, raises HasChanged and saves at once; a save writes
 * every value and then lowers the flag. Flags are stored as "1" or "0", times as DateTime tick
 * counts, and device check times as one ';'-joined list of id=ticks pairs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AppLifeCycle
{
  /// <summary>
  /// The settings that the update check keeps between sessions.
  /// </summary>
  internal class Settings_t
  {
    public SoftwareUpdateSettings_t SoftwareUpdate { get; } = new SoftwareUpdateSettings_t();
  }

  /// <summary>
  /// Kept under HKEY_CURRENT_USER\Software\(product)\SoftwareUpdate; Save writes only when
  /// HasChanged is set.
  /// </summary>
  internal class SoftwareUpdateSettings_t
  {
    /// <summary>
    /// The flag itself is never stored. No property setter raises it, so code that changes a field
    /// must also set it, or the next Save writes nothing.
    /// </summary>
    public bool HasChanged { get; set; }
    public bool HavePromptedForUpdate { get; set; }
    public bool IsPostponed { get; set; }
    public DateTime LastCheckTime { get; set; }
    /// <summary>
    /// Getter-only and filled in place. Load adds entries without clearing the dictionary first, so
    /// a second Load keeps ids that are no longer stored.
    /// </summary>
    public Dictionary<uint, DateTime> DeviceCheckTimes { get; } = new Dictionary<uint, DateTime>();
    public string DownloadedVersion { get; set; }
    public string DownloadedReleaseNotes { get; set; }
    public string DownloadedInstaller { get; set; }
    public bool DownloadedIsOptional { get; set; }

    private static string KeyName()
    {
      // Registry.GetValue and SetValue take the full path including the root key name; the product
      // name comes from the running application.
      return @"HKEY_CURRENT_USER\Software\" + Application.ProductName + @"\SoftwareUpdate";
    }

    public void Load()
    {
      // A missing value reads as null, and anything other than "1" counts as false, so a fresh
      // profile starts with every flag off.
      HavePromptedForUpdate = Read("HavePromptedForUpdate") == "1";
      IsPostponed = Read("IsPostponed") == "1";
      // A missing value reads as 0 ticks, which is DateTime.MinValue, so the first check is due at
      // once. Text that is not a number makes long.Parse throw.
      LastCheckTime = new DateTime(long.Parse(Read("LastCheckTime") ?? "0"));
      DownloadedVersion = Read("DownloadedVersion");
      DownloadedReleaseNotes = Read("DownloadedReleaseNotes");
      DownloadedInstaller = Read("DownloadedInstaller");
      DownloadedIsOptional = Read("DownloadedIsOptional") == "1";
      // RemoveEmptyEntries drops the empty parts that a doubled or trailing ';' leaves, and a
      // missing value gives no entries at all. Example: "5=100;7=200" gives device 5 at 100 ticks
      // and device 7 at 200 ticks.
      foreach (string aEntry in (Read("DeviceCheckTimes") ?? String.Empty).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
      {
        // An entry without '=' makes aParts[1] throw; an id that appears twice keeps its last
        // time.
        string[] aParts = aEntry.Split('=');
        DeviceCheckTimes[uint.Parse(aParts[0])] = new DateTime(long.Parse(aParts[1]));
      }
    }

    public void Save()
    {
      if (!HasChanged)
      {
        return;
      }
      Write("HavePromptedForUpdate", HavePromptedForUpdate ? "1" : "0");
      Write("IsPostponed", IsPostponed ? "1" : "0");
      // The ticks of a local DateTime.Now are stored as they are, with no time zone, and read back
      // as the same clock time.
      Write("LastCheckTime", LastCheckTime.Ticks.ToString());
      // Write stores a null text as an empty one, so Load returns it as "" rather than null.
      Write("DownloadedVersion", DownloadedVersion);
      Write("DownloadedReleaseNotes", DownloadedReleaseNotes);
      Write("DownloadedInstaller", DownloadedInstaller);
      Write("DownloadedIsOptional", DownloadedIsOptional ? "1" : "0");
      List<string> aTimes = new List<string>();
      foreach (KeyValuePair<uint, DateTime> aTime in DeviceCheckTimes)
      {
        aTimes.Add(aTime.Key + "=" + aTime.Value.Ticks);
      }
      // Example: {5: 100 ticks, 7: 200 ticks} is written as "5=100;7=200". An empty dictionary
      // writes an empty value, which Load reads as no entries.
      Write("DeviceCheckTimes", String.Join(";", aTimes));
      // The flag is cleared only after every write has returned. If one write throws, the flag
      // stays set and the next Save writes everything again.
      HasChanged = false;
    }

    private static string Read(string aName)
    {
      // GetValue returns the default, null here, when the key or the value is missing, and "as
      // string" turns a value of any other registry type into null as well.
      return Registry.GetValue(KeyName(), aName, null) as string;
    }

    private static void Write(string aName, string aValue)
    {
      // SetValue creates the key when it is missing, and a string is stored as a registry string
      // value.
      Registry.SetValue(KeyName(), aName, aValue ?? String.Empty);
    }
  }

  public static partial class Updates
  {
    /// <summary>
    /// A reminder for an update that was prompted for, and a device check, come at most this
    /// often.
    /// </summary>
    private static readonly TimeSpan cCheckInterval = TimeSpan.FromDays(7);
    private static Settings_t mSettings;

    internal static SoftwareUpdateManager_t GetUpdater()
    {
      return Module1.SoftwareUpdateManager();
    }

    internal static Settings_t GetSettings()
    {
      // Settings load only once. Every later caller gets the same object, so changes made through
      // it are seen by IsTimeForCheck and the Store methods.
      if (mSettings == null)
      {
        mSettings = new Settings_t();
        mSettings.SoftwareUpdate.Load();
      }
      return mSettings;
    }

    internal static void SaveSettings(SoftwareUpdateSettings_t aSettings)
    {
      aSettings.Save();
    }

    internal static SoftwareUpdateManager_t GetUpdateInfo()
    {
      // Returns the same manager as GetUpdater.
      return GetUpdater();
    }

    internal static bool IsOptionalUpdate(SoftwareUpdateManager_t aUpdateInfo)
    {
      return aUpdateInfo.IsOptionalUpdate();
    }

    internal static bool IsUpdatePostponed(Settings_t aSettings)
    {
      return aSettings.SoftwareUpdate.IsPostponed;
    }

    internal static bool IsTimeForCheck()
    {
      // Example: a last check 8 days ago gives 8 >= 7, so true, and 6 days ago gives false. If the
      // clock is set back before the stored time, the span is negative, so the result is false
      // until the clock passes that time again.
      return DateTime.Now - GetSettings().SoftwareUpdate.LastCheckTime >= cCheckInterval;
    }

    internal static bool IsTimeForDeviceCheck(uint aDeviceID)
    {
      DateTime aLastCheck;
      // An id with no stored time is due at once; any other id follows the same seven-day rule as
      // IsTimeForCheck.
      return !GetSettings().SoftwareUpdate.DeviceCheckTimes.TryGetValue(aDeviceID, out aLastCheck)
        || DateTime.Now - aLastCheck >= cCheckInterval;
    }

    internal static void StoreCheckTime(Settings_t aSettings)
    {
      aSettings.SoftwareUpdate.LastCheckTime = DateTime.Now;
      // HasChanged must be set before SaveSettings, or Save returns without writing.
      aSettings.SoftwareUpdate.HasChanged = true;
      SaveSettings(aSettings.SoftwareUpdate);
    }

    internal static void StoreDeviceCheckTime(Settings_t aSettings, uint aDeviceID)
    {
      // Adds the device, or replaces its time if it already has one.
      aSettings.SoftwareUpdate.DeviceCheckTimes[aDeviceID] = DateTime.Now;
      aSettings.SoftwareUpdate.HasChanged = true;
      SaveSettings(aSettings.SoftwareUpdate);
    }

    /// <summary>
    /// A new download is a new update: it has not been prompted for yet.
    /// </summary>
    internal static void StoreDownloadedUpdate(Dorleren.UpdateServer_t.Release_t aRelease, string aInstaller)
    {
      SoftwareUpdateSettings_t aSettings = GetSettings().SoftwareUpdate;
      aSettings.DownloadedVersion = aRelease.Version;
      aSettings.DownloadedReleaseNotes = aRelease.ReleaseNotes;
      aSettings.DownloadedInstaller = aInstaller;
      aSettings.DownloadedIsOptional = aRelease.IsOptional;
      aSettings.HavePromptedForUpdate = false;
      aSettings.HasChanged = true;
      SaveSettings(aSettings);
    }
  }
}
