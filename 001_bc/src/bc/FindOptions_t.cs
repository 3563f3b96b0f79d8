/*
 * User-scoped settings for the find feature, each stored as a string: the search selection with a
 * default of -1, the recent searches with an empty default, and the search filters with a default
 * of "UseDefault".
 */
using System;
using System.Configuration;

namespace bc
{
  internal class FindOptions_t : ApplicationSettingsBase
  {  
    [DefaultSettingValue("-1")]
    [SettingsSerializeAs(SettingsSerializeAs.String)]
    [UserScopedSetting]
    public int SearchSelection
    {
      // The stored value goes through Convert.ToInt32, so the string default "-1" comes back as
      // the integer -1.
      get { return Convert.ToInt32(this["SearchSelection"]); }
      set { this["SearchSelection"] = value; }
    }

    [DefaultSettingValue("")]
    [SettingsSerializeAs(SettingsSerializeAs.String)]
    [UserScopedSetting]
    public string RecentSearches
    {
      get { return this["RecentSearches"].ToString(); }
      set { this["RecentSearches"] = value; }
    }

    [DefaultSettingValue("UseDefault")]
    [SettingsSerializeAs(SettingsSerializeAs.String)]
    [UserScopedSetting]
    public string SearchFilters
    {
      get { return this["SearchFilters"].ToString(); }
      set { this["SearchFilters"] = value; }
    }

    public const string cListDelimeter = ">:)>";
    /// <summary>
    /// This matches the SearchFilters default, so a stored value can be compared against it to
    /// detect the untouched setting.
    /// </summary>
    public const string cUseDefaultSearchFilters = "UseDefault";       
  }
}
