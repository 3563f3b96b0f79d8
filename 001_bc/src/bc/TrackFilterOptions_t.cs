/*
 * Holds the user-scoped track filter settings on top of ApplicationSettingsBase. Each property
 * reads and writes the base indexer under a key equal to its own name, and the value is serialized
 * as a string. Values that are set stay in memory until Save is called on the settings object.
 */
using System;
using System.Configuration;
using System.Reflection;

namespace bc
{
    /// <summary>
    /// Track filter options, stored in the user settings.
    /// </summary>
    /// <seealso cref="System.Configuration.ApplicationSettingsBase" />
    [DefaultMember("Item")]
    internal class TrackFilterOptions_t : ApplicationSettingsBase
    {
        /// <summary>
        /// With no saved value, the settings system converts the string default "1" to decimal.
        /// </summary>
        [DefaultSettingValue("1")]
        [UserScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public decimal TimeFilterThreshold
        {
            get
            {
                // Convert.ToDecimal returns 0 for a null entry. A key that does not match a
                // setting property makes the indexer throw.
                return Convert.ToDecimal(this["TimeFilterThreshold"]);
            }

            set
            {
                this["TimeFilterThreshold"] = value;
            }

        }


        [UserScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValue("1")]
        public decimal DistanceFilterThreshold
        {

            get
            {
                return Convert.ToDecimal(this["DistanceFilterThreshold"]);
            }

            set
            {
                this["DistanceFilterThreshold"] = value;
            }

        }

        [UserScopedSetting]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValue("0")]
        public int AutoFilterLevel
        {

            get
            {
                // Convert.ToInt32 yields 0 for a null entry, which matches the default.
                return Convert.ToInt32(this["AutoFilterLevel"]);
            }

            set
            {
                this["AutoFilterLevel"] = value;
            }

        }

        /// <summary>
        /// Defaults to 3 when nothing has been saved yet.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("3")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int DouglasFilterPoints
        {

            get
            {
                return Convert.ToInt32(this["DouglasFilterPoints"]);
            }

            set
            {
                this["DouglasFilterPoints"] = value;
            }

        }


        /// <summary>
        /// Stored as a plain integer with default 0; nothing in this class limits its range.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int FilterType
        {

            get
            {
                return Convert.ToInt32(this["FilterType"]);
            }

            set
            {
                this["FilterType"] = value;
            }

        }

        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValue("false")]
        [UserScopedSetting]
        public bool SaveOriginalTrack
        {

            get
            {
                // Convert.ToBoolean gives false for a null entry, the same as the declared
                // default.
                return Convert.ToBoolean(this["SaveOriginalTrack"]);
            }

            set
            {
                this["SaveOriginalTrack"] = value;
            }

        }
    }

}
