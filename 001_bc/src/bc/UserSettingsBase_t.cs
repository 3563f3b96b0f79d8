/*
 * Loads the application options at startup, works out whether this is the first run after an
 * install or an upgrade, and exposes those options together with the time-zone settings.
 * Options-backed setters compare before writing and save only on a change. The time-zone values
 * live in a native registry block reached through Module1 at fixed byte offsets. UpdateTimeZone
 * writes both the local-zone flag and the custom zone id and raises TimeZoneChanged once if either
 * changed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace bc
{
  internal partial class UserSettingsBase_t
  {
    public event UserSettingsEventHandler_t TimeZoneChanged;
    protected void raise_TimeZoneChanged()
    {
      // Copying the delegate first means an unsubscribe between the null check and the call cannot
      // leave a null delegate to invoke.
      UserSettingsEventHandler_t temp = TimeZoneChanged;
      if (temp != null) { temp(); }
    }
    public event UserSettingsEventHandler_t GlobalTimeControlOptionChanged;
    protected void raise_GlobalTimeControlOptionChanged()
    {
      UserSettingsEventHandler_t temp = GlobalTimeControlOptionChanged;
      if (temp != null) { temp(); }
    }
    #region Internal Methods

    protected UserSettingsBase_t()
    {
      mOptions = null;
      mIsFirstRunAfterInstall = false;
      mIsFirstRunAfterUpgrade = false;
      // If validation fails, the settings file is deleted. Loading goes ahead only if the file was
      // valid or was removed; otherwise mOptions stays null and IsValid returns false.
      if(AppOptionsFile_t.ValidateConfigurationFile() || AppOptionsFile_t.DeleteSettingsFile())
      {
        try
        {
          ApplicationOptions_t options = new ApplicationOptions_t();
          // "None" marks options with no recorded version. Upgrade then pulls earlier values
          // forward: if the marker is still "None", this is a fresh install, otherwise an upgrade.
          // Stamping the current version and saving makes later starts skip this block with both
          // flags false.
          if(string.CompareOrdinal(options.PreviousVersionString, "None") == 0)
          {
            options.Upgrade();
            if(string.CompareOrdinal(options.PreviousVersionString, "None") == 0)
              mIsFirstRunAfterInstall = true;
            else
              mIsFirstRunAfterUpgrade = true;
            options.PreviousVersionString = Cli.Infrastructure.AppMetaData.FormattedVersion;
            options.Save();
          }
          mOptions = options;
        }
        catch(Exception)
        {
          // Any failure during loading gets one retry on a freshly deleted file, and that path
          // counts as an upgrade. If the retry also throws, mOptions stays null.
          if(AppOptionsFile_t.DeleteSettingsFile())
          {
            try
            {
              ApplicationOptions_t postDeleteOptions = new ApplicationOptions_t();
              mIsFirstRunAfterUpgrade = true;
              postDeleteOptions.PreviousVersionString = Cli.Infrastructure.AppMetaData.FormattedVersion;
              postDeleteOptions.Save();
              mOptions = postDeleteOptions;
            }
            catch(Exception)
            {
            }
          }
        }
      }
    }
    #endregion

    public bool IsFirstRunAfterInstall
    {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        return mIsFirstRunAfterInstall;
      }
    }

    public bool IsFirstRunAfterUpgrade
    {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        return mIsFirstRunAfterUpgrade;
      }
    }

    public bool IsValid
    {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        return mOptions != null;
      }
    }

    public ApplicationOptions_t ApplicationOptions
    {
      get
      {
        return mOptions;
      }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool AppVersionChanged()
    {
      return this.mIsFirstRunAfterInstall || this.mIsFirstRunAfterUpgrade;
    }

    public void IsDisplayGroupCollapsed(DisplayGroup_t aDisplayGroup, [MarshalAs(UnmanagedType.U1)] bool aIsCollapsed)
    {
      // The key is the group's ToString() text, and the options are saved only when the stored
      // value is missing or different.
      if(!mOptions.IsDisplayGroupCollapsed.ContainsKey(aDisplayGroup.ToString()) ||
         mOptions.IsDisplayGroupCollapsed[aDisplayGroup.ToString()] != aIsCollapsed)
      {
        mOptions.IsDisplayGroupCollapsed[aDisplayGroup.ToString()] = aIsCollapsed;
        mOptions.Save();
      }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsDisplayGroupCollapsed(DisplayGroup_t aDisplayGroup)
    {
      // A missing dictionary is replaced by an empty one, and a group with no entry reads as not
      // collapsed.
      if(mOptions.IsDisplayGroupCollapsed == null)
        mOptions.IsDisplayGroupCollapsed = new Dictionary<string, bool>();
      if(mOptions.IsDisplayGroupCollapsed.ContainsKey(aDisplayGroup.ToString()))
        return mOptions.IsDisplayGroupCollapsed[aDisplayGroup.ToString()];
      else
        return false;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    protected unsafe bool UseLocalTimeZone([MarshalAs(UnmanagedType.U1)] bool aUseLocalTimeZone)
    {
      // Verify whether or not the user has changed the value.
      if (UseLocalTimeZone() != aUseLocalTimeZone)
      {
        // Set & save the use local time zone state.
        win.Registry_t* registry = Module1.GetRegistry();
        // The flag is written into the byte at offset 80 of the native block, and the byte after
        // it is set to 1 before the block is saved. The return value tells UpdateTimeZone whether
        // anything changed.
        byte* useLocalTimeZoneSetting = (byte*)registry + 80;
        *(bool*)useLocalTimeZoneSetting = aUseLocalTimeZone;
        useLocalTimeZoneSetting[1] = 1;
        Module1.SaveRegistry((win.BoolSettingSlot*)registry);
        
        // The system time zone has changed
        return true;
      }
      else
        return false;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public unsafe bool UseLocalTimeZone()
    {
      return *(byte*)Module1.GetBoolValue((win.BoolSettingView*)Module1.GetRegistry()) != 0;
    }
    

    public void UseGlobalTimeControl([MarshalAs(UnmanagedType.U1)] bool aUseGlobalTimeControl)
    {
      if(mOptions.UseGlobalTimeControl != aUseGlobalTimeControl)
      {
        mOptions.UseGlobalTimeControl = aUseGlobalTimeControl;
        mOptions.Save();
        if(GlobalTimeControlOptionChanged != null)
          GlobalTimeControlOptionChanged();
      }
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public bool UseGlobalTimeControl()
    {
      return mOptions.UseGlobalTimeControl;
    }

    public void UpdateTimeZone([MarshalAs(UnmanagedType.U1)] bool aUseLocalTimeZone, TimeZoneInfo aCustomTimeZone)
    {
      // The non-short-circuit | makes both setters run; with ||, a changed local flag would skip
      // storing the custom zone. If both values change, both setters return true but the event is
      // raised only once.
      if (UseLocalTimeZone(aUseLocalTimeZone) | CustomTimeZone(aCustomTimeZone))
        if(TimeZoneChanged != null)
          TimeZoneChanged();
    }


    public TimeSpan UtcOffset()
    {
      return TimeZone().BaseUtcOffset;
    }

    public unsafe App.Core.TimeSpan_t* GloUtcOffset(App.Core.TimeSpan_t* aUtcOffset)
    {
      // A UTC+5:30 base offset is written as 19800.0 seconds into the leading double of the native
      // struct, and the same pointer is returned.
      TimeSpan v = TimeZone().BaseUtcOffset;
      *(double*)aUtcOffset = v.TotalSeconds;
      return aUtcOffset;
    }


    public string UtcOffsetString()
    {
      return Module1.UtcOffsetToString(TimeZone().BaseUtcOffset);
    }
    
    public TimeZoneInfo TimeZone()
    {
      if(UseLocalTimeZone())
        return TimeZoneInfo.Local;
      else
        return CustomTimeZone();
    }


    /// <summary>
    /// Stores the zone's id as the custom zone; true only when it differed and was saved.
    /// </summary>
    protected unsafe bool CustomTimeZone(TimeZoneInfo aCustomTimeZone)
    {
      // The id is compared with the zone that CustomTimeZone() currently resolves, which falls
      // back to the local zone. So if nothing is stored yet, passing the local zone returns false
      // and writes nothing.
      if(aCustomTimeZone == null || string.CompareOrdinal(CustomTimeZone().Id, aCustomTimeZone.Id) == 0)
        return false;
      win.Registry_t* registry = Module1.GetRegistry();
      Module1.SetTimeZoneId((win.NativeTimeZoneKey*)((byte*)registry + 208), aCustomTimeZone.Id);
      *((byte*)registry + 312) = 1;
      Module1.SaveRegistry((win.BoolSettingSlot*)registry);
      return true;
    }

    public unsafe TimeZoneInfo CustomTimeZone()
    {
      TimeZoneInfo timeZone = TimeZoneInfo.Local;
      string timeZoneId = TimeZoneInfo.Local.Id;

      win.Registry_t* registry = Module1.GetRegistry();
      // A nonzero byte at offset 312, which the setter above writes, means a stored id is read
      // from offset 208; otherwise the local zone's id is used.
      if(*((byte*)registry + 312) != 0)
      {
        timeZoneId = Module1.ToManagedString(Module1.GetTimeZoneId((win.NativeTimeZoneKey*)((byte*)registry + 208)));
      }
      
      try
      {
        // An unknown id leaves the local zone as the result; any exception other than
        // TimeZoneNotFoundException propagates.
        timeZone = TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
      }
      catch(TimeZoneNotFoundException)
      {

      }
      return timeZone;
    }

    #region Fields

    private ApplicationOptions_t mOptions;
    private bool mIsFirstRunAfterInstall;
    private bool mIsFirstRunAfterUpgrade;
    #endregion
  }
}
