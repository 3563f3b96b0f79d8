/*
 * User-scoped settings for the geotag wizard: the last folder used and whether to create
 * waypoints. Both are stored as strings and read through the settings indexer.
 */
namespace bc;

using System;
using System.Configuration;

internal class GeoTagOptions_t : ApplicationSettingsBase
{
    [DefaultSettingValue("")]
    [SettingsSerializeAs(SettingsSerializeAs.String)]
    [UserScopedSetting]
    public string GeoTagDirectory
    {
        get => (string)base["GeoTagDirectory"];
        set => base["GeoTagDirectory"] = value;
    }

    [SettingsSerializeAs(SettingsSerializeAs.String)]
    [UserScopedSetting]
    [DefaultSettingValue("true")]
    public bool CreateWaypoints
    {
        // With the default "true", a new user gets waypoint creation turned on.
        get => Convert.ToBoolean(base["CreateWaypoints"]);
        set => base["CreateWaypoints"] = value;
    }
}
