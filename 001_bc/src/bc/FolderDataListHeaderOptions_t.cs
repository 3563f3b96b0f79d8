/*
 * Stores, per user, where each column of several lists sits and how wide it is, as one Index and
 * one Width integer per column. The columns are grouped by list: AllData, Waypoint, Route, Track,
 * BirdsEye, Kml, GeoCache and GeoTaggedPhoto. Every property reads and writes the inherited
 * ApplicationSettingsBase indexer under a key spelled exactly like the property. Until a user
 * value is stored, the base class returns the declared DefaultSettingValue. Getters pass the
 * stored object through Convert.ToInt32, and setters store the int as given. Within every group
 * the symbol column defaults to index 0 and the name column to index 1, and nothing here checks
 * that indexes are distinct or that widths are positive.
 */
using System;
using System.Configuration;
using System.Reflection;

namespace bc {
    /// <summary>
    /// Marks the inherited indexer, whose member name is Item, as the default member; that is the
    /// this[...] accessor every property below goes through. Because this derives from
    /// ApplicationSettingsBase, an instance loads stored values when a property is first read.
    /// Values set through the setters stay in that instance's memory until Save is called on it.
    /// </summary>
    [DefaultMemberAttribute( "Item" )]
    internal class FolderDataListHeaderOptions_t : System.Configuration.ApplicationSettingsBase {
        /// <summary>
        /// Position of the symbol column in the AllData list; the default 0 puts it first. Like
        /// every Index here it is a plain int with no range check, so a negative or repeated value
        /// is stored as given.
        /// </summary>
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs( SettingsSerializeAs.String )]
        [DefaultSettingValueAttribute( "0" )]
        public int AllDataSymbolColIndex {
            // With no saved user value, the base class turns the default string "0" into the int 0
            // for this int-typed setting, and the conversion below returns it unchanged.
            get {
                // The key must match the property name exactly, because the base class looks it up
                // by name and throws SettingsPropertyNotFoundException for an unknown key.
                // Convert.ToInt32 maps a null object to 0 instead of throwing.
                return Convert.ToInt32( this[ "AllDataSymbolColIndex" ] );
            }
            // Assigning through the base indexer raises SettingChanging before the value is stored
            // and PropertyChanged after it, so a listener can cancel or react to a column change.
            set {
                // The value is boxed as an int, which matches the property type, so the next get
                // returns the same number without parsing text.
                this[ "AllDataSymbolColIndex" ] = value;
            }
        }

        /// <summary>
        /// Width of the AllData symbol column, default 60. SettingsSerializeAs.String makes the
        /// value persist as text, and the base class converts it back to int on load.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("60")]
        public int AllDataSymbolColWidth {
            get {
                // Same read path as every getter here: the indexer yields the boxed int, or the
                // default if nothing was saved, and Convert.ToInt32 unboxes it.
                return Convert.ToInt32( this[ "AllDataSymbolColWidth" ] );
            }
            set {
                this[ "AllDataSymbolColWidth" ] = value;
            }
        }

        /// <summary>
        /// AllData name column, default index 1, right after the symbol column.
        /// </summary>
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("1")]
        public int AllDataNameColIndex {
            get {
                return Convert.ToInt32( this[ "AllDataNameColIndex" ] );
            }
            set {
                this[ "AllDataNameColIndex" ] = value;
            }
        }

        /// <summary>
        /// AllData name width, default 240, four times the 60 given to the symbol column.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("240")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int AllDataNameColWidth {
            get {
                return Convert.ToInt32( this[ "AllDataNameColWidth" ] );
            }
            set {
                this[ "AllDataNameColWidth" ] = value;
            }
        }

        /// <summary>
        /// AllData type column, default index 2, so the three AllData columns default to the order
        /// 0, 1, 2.
        /// </summary>
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("2")]
        public int AllDataTypeColIndex {
            get {
                return Convert.ToInt32( this[ "AllDataTypeColIndex" ] );
            }
            set {
                this[ "AllDataTypeColIndex" ] = value;
            }
        }

        /// <summary>
        /// AllData type width, default 150. At defaults the three AllData widths add up to 60 + 240
        /// + 150 = 450.
        /// </summary>
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("150")]
        public int AllDataTypeColWidth {
            get {
                return Convert.ToInt32( this[ "AllDataTypeColWidth" ] );
            }
            set {
                this[ "AllDataTypeColWidth" ] = value;
            }
        }

        /// <summary>
        /// Opens the Waypoint group, whose twelve columns default to the indexes 0 through 11 with
        /// none repeated. The symbol column defaults to 0.
        /// </summary>
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("0")]
        public int WaypointSymbolColIndex {
            get {
                return Convert.ToInt32( this[ "WaypointSymbolColIndex" ] );
            }
            set {
                this[ "WaypointSymbolColIndex" ] = value;
            }
        }

        /// <summary>
        /// Waypoint symbol width, default 60, the same as the symbol width in every other group.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("60")]
        public int WaypointSymbolColWidth {
            get {
                return Convert.ToInt32( this[ "WaypointSymbolColWidth" ] );
            }
            set {
                this[ "WaypointSymbolColWidth" ] = value;
            }
        }

        /// <summary>
        /// Waypoint name index, default 1. The attribute order differs from one property to the
        /// next but has no effect, since only which attributes are present matters to the base
        /// class.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("1")]
        [UserScopedSettingAttribute()]
        public int WaypointNameColIndex {
            get {
                return Convert.ToInt32( this[ "WaypointNameColIndex" ] );
            }
            set {
                this[ "WaypointNameColIndex" ] = value;
            }
        }

        /// <summary>
        /// Waypoint name width, default 240, matching the name width of every group.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("240")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int WaypointNameColWidth {
            get {
                return Convert.ToInt32( this[ "WaypointNameColWidth" ] );
            }
            set {
                this[ "WaypointNameColWidth" ] = value;
            }
        }

        /// <summary>
        /// Waypoint notes index, default 2. Here notes come before position, whereas in the Route
        /// and Track groups notes default to the highest index.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("2")]
        public int WaypointNotesColIndex {
            get {
                return Convert.ToInt32( this[ "WaypointNotesColIndex" ] );
            }
            set {
                this[ "WaypointNotesColIndex" ] = value;
            }
        }

        /// <summary>
        /// Waypoint notes width, default 150, narrower than the 240 used for notes in the Route and
        /// Track groups.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("150")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int WaypointNotesColWidth {
            get {
                return Convert.ToInt32( this[ "WaypointNotesColWidth" ] );
            }
            set {
                this[ "WaypointNotesColWidth" ] = value;
            }
        }

        /// <summary>
        /// Waypoint position index, default 3. GeoTaggedPhoto gives its position column the same
        /// default.
        /// </summary>
        [DefaultSettingValueAttribute("3")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int WaypointPositionColIndex {
            get {
                return Convert.ToInt32( this[ "WaypointPositionColIndex" ] );
            }
            set {
                this[ "WaypointPositionColIndex" ] = value;
            }
        }

        /// <summary>
        /// Waypoint position width, default 150, the same as the GeoCache and GeoTaggedPhoto
        /// position widths.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("150")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int WaypointPositionColWidth {
            get {
                return Convert.ToInt32( this[ "WaypointPositionColWidth" ] );
            }
            set {
                this[ "WaypointPositionColWidth" ] = value;
            }
        }

        /// <summary>
        /// Waypoint elevation index, default 4. The indexes 4 through 7 go to elevation, depth,
        /// proximity and temperature in that order.
        /// </summary>
        [DefaultSettingValueAttribute("4")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        public int WaypointElevationColIndex {
            get {
                return Convert.ToInt32( this[ "WaypointElevationColIndex" ] );
            }
            set {
                this[ "WaypointElevationColIndex" ] = value;
            }
        }

        /// <summary>
        /// Waypoint elevation width, default 60.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("60")]
        public int WaypointElevationColWidth {
            get {
                return Convert.ToInt32( this[ "WaypointElevationColWidth" ] );
            }
            set {
                this[ "WaypointElevationColWidth" ] = value;
            }
        }

        /// <summary>
        /// Waypoint depth index, default 5.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("5")]
        public int WaypointDepthColIndex {
            get {
                return Convert.ToInt32( this[ "WaypointDepthColIndex" ] );
            }
            set {
                this[ "WaypointDepthColIndex" ] = value;
            }
        }

        /// <summary>
        /// Waypoint depth width, default 60.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("60")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int WaypointDepthColWidth {
            get {
                return Convert.ToInt32( this[ "WaypointDepthColWidth" ] );
            }
            set {
                this[ "WaypointDepthColWidth" ] = value;
            }
        }

        /// <summary>
        /// Waypoint proximity index, default 6.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("6")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int WaypointProximityColIndex {
            get {
                return Convert.ToInt32( this[ "WaypointProximityColIndex" ] );
            }
            set {
                this[ "WaypointProximityColIndex" ] = value;
            }
        }

        /// <summary>
        /// Waypoint proximity width, default 60.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("60")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int WaypointProximityColWidth {
            get {
                return Convert.ToInt32( this[ "WaypointProximityColWidth" ] );
            }
            set {
                this[ "WaypointProximityColWidth" ] = value;
            }
        }

        /// <summary>
        /// Waypoint temperature index, default 7.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("7")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int WaypointTemperatureColIndex {
            get {
                return Convert.ToInt32( this[ "WaypointTemperatureColIndex" ] );
            }
            set {
                this[ "WaypointTemperatureColIndex" ] = value;
            }
        }

        /// <summary>
        /// Waypoint temperature width, default 60. Elevation, depth, proximity and temperature
        /// together take 4 × 60 = 240 at defaults.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("60")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int WaypointTemperatureColWidth {
            get {
                return Convert.ToInt32( this[ "WaypointTemperatureColWidth" ] );
            }
            set {
                this[ "WaypointTemperatureColWidth" ] = value;
            }
        }

        /// <summary>
        /// Waypoint display-mode index, default 8. GeoTaggedPhoto uses the same default index for
        /// its display-mode column.
        /// </summary>
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("8")]
        public int WaypointDisplayModeColIndex {
            get {
                return Convert.ToInt32( this[ "WaypointDisplayModeColIndex" ] );
            }
            set {
                this[ "WaypointDisplayModeColIndex" ] = value;
            }
        }

        /// <summary>
        /// Waypoint display-mode width, default 88. The same default is used for the photo
        /// display-mode width and for the Track and BirdsEye area widths.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("88")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int WaypointDisplayModeColWidth {
            get {
                return Convert.ToInt32( this[ "WaypointDisplayModeColWidth" ] );
            }
            set {
                this[ "WaypointDisplayModeColWidth" ] = value;
            }
        }

        /// <summary>
        /// Waypoint date-modified index, default 9. Its width is declared further down; declaration
        /// order does not matter, because the base class finds each setting by name.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("9")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int WaypointDateModifiedColIndex {
            get {
                return Convert.ToInt32( this[ "WaypointDateModifiedColIndex" ] );
            }
            set {
                this[ "WaypointDateModifiedColIndex" ] = value;
            }
        }

        /// <summary>
        /// Waypoint date-created index, default 10.
        /// </summary>
        [DefaultSettingValueAttribute("10")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        public int WaypointDateCreatedColIndex {
            get {
                return Convert.ToInt32( this[ "WaypointDateCreatedColIndex" ] );
            }
            set {
                this[ "WaypointDateCreatedColIndex" ] = value;
            }
        }

        /// <summary>
        /// Waypoint categories index, default 11, the highest default index in the Waypoint group.
        /// </summary>
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("11")]
        public int WaypointCategoriesColIndex {
            get {
                return Convert.ToInt32( this[ "WaypointCategoriesColIndex" ] );
            }
            set {
                this[ "WaypointCategoriesColIndex" ] = value;
            }
        }

        /// <summary>
        /// Waypoint categories width, default 150.
        /// </summary>
        [DefaultSettingValueAttribute("150")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        public int WaypointCategoriesColWidth {
            get {
                return Convert.ToInt32( this[ "WaypointCategoriesColWidth" ] );
            }
            set {
                this[ "WaypointCategoriesColWidth" ] = value;
            }
        }

        /// <summary>
        /// Width of the Waypoint date-modified column whose index is declared above, default 130.
        /// </summary>
        [DefaultSettingValueAttribute("130")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int WaypointDateModifiedColWidth {
            get {
                return Convert.ToInt32( this[ "WaypointDateModifiedColWidth" ] );
            }
            set {
                this[ "WaypointDateModifiedColWidth" ] = value;
            }
        }

        /// <summary>
        /// Waypoint date-created width, default 130. With all twelve Waypoint columns at defaults
        /// the widths add up to 60 + 240 + 150 + 150 + 4 × 60 + 88 + 150 + 130 + 130 = 1338.
        /// </summary>
        [DefaultSettingValueAttribute("130")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        public int WaypointDateCreatedColWidth {
            get {
                return Convert.ToInt32( this[ "WaypointDateCreatedColWidth" ] );
            }
            set {
                this[ "WaypointDateCreatedColWidth" ] = value;
            }
        }

        /// <summary>
        /// Opens the Route group, whose nine columns default to the indexes 0 through 8. The symbol
        /// column defaults to 0.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("0")]
        public int RouteSymbolColIndex {
            get {
                return Convert.ToInt32( this[ "RouteSymbolColIndex" ] );
            }
            set {
                this[ "RouteSymbolColIndex" ] = value;
            }
        }

        /// <summary>
        /// Route symbol width, default 60.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("60")]
        public int RouteSymbolColWidth {
            get {
                return Convert.ToInt32( this[ "RouteSymbolColWidth" ] );
            }
            set {
                this[ "RouteSymbolColWidth" ] = value;
            }
        }

        /// <summary>
        /// Route name index, default 1.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("1")]
        public int RouteNameColIndex {
            get {
                return Convert.ToInt32( this[ "RouteNameColIndex" ] );
            }
            set {
                this[ "RouteNameColIndex" ] = value;
            }
        }

        /// <summary>
        /// Route name width, default 240.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("240")]
        public int RouteNameColWidth {
            get {
                return Convert.ToInt32( this[ "RouteNameColWidth" ] );
            }
            set {
                this[ "RouteNameColWidth" ] = value;
            }
        }

        /// <summary>
        /// Route length index, default 2.
        /// </summary>
        [DefaultSettingValueAttribute("2")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int RouteLengthColIndex {
            get {
                return Convert.ToInt32( this[ "RouteLengthColIndex" ] );
            }
            set {
                this[ "RouteLengthColIndex" ] = value;
            }
        }

        /// <summary>
        /// Route length width, default 60. Length, time, course, via points, color and profile type
        /// all default to this width.
        /// </summary>
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("60")]
        public int RouteLengthColWidth {
            get {
                return Convert.ToInt32( this[ "RouteLengthColWidth" ] );
            }
            set {
                this[ "RouteLengthColWidth" ] = value;
            }
        }

        /// <summary>
        /// Route time index, default 3.
        /// </summary>
        [DefaultSettingValueAttribute("3")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        public int RouteTimeColIndex {
            get {
                return Convert.ToInt32( this[ "RouteTimeColIndex" ] );
            }
            set {
                this[ "RouteTimeColIndex" ] = value;
            }
        }

        /// <summary>
        /// Route time width, default 60.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("60")]
        public int RouteTimeColWidth {
            get {
                return Convert.ToInt32( this[ "RouteTimeColWidth" ] );
            }
            set {
                this[ "RouteTimeColWidth" ] = value;
            }
        }

        /// <summary>
        /// Route course index, default 4.
        /// </summary>
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("4")]
        public int RouteCourseColIndex {
            get {
                return Convert.ToInt32( this[ "RouteCourseColIndex" ] );
            }
            set {
                this[ "RouteCourseColIndex" ] = value;
            }
        }

        /// <summary>
        /// Route course width, default 60.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("60")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int RouteCourseColWidth {
            get {
                return Convert.ToInt32( this[ "RouteCourseColWidth" ] );
            }
            set {
                this[ "RouteCourseColWidth" ] = value;
            }
        }

        /// <summary>
        /// Route via-points index, default 5.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("5")]
        public int RouteViaPointsColIndex {
            get {
                return Convert.ToInt32( this[ "RouteViaPointsColIndex" ] );
            }
            set {
                this[ "RouteViaPointsColIndex" ] = value;
            }
        }

        /// <summary>
        /// Route via-points width, default 60.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("60")]
        public int RouteViaPointsColWidth {
            get {
                return Convert.ToInt32( this[ "RouteViaPointsColWidth" ] );
            }
            set {
                this[ "RouteViaPointsColWidth" ] = value;
            }
        }

        /// <summary>
        /// Route color index, default 6. Track color defaults to 8 instead, so the same column kind
        /// sits at different default positions in the two lists.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("6")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int RouteColorColIndex {
            get {
                return Convert.ToInt32( this[ "RouteColorColIndex" ] );
            }
            set {
                this[ "RouteColorColIndex" ] = value;
            }
        }

        /// <summary>
        /// Route color width, default 60.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("60")]
        public int RouteColorColWidth {
            get {
                return Convert.ToInt32( this[ "RouteColorColWidth" ] );
            }
            set {
                this[ "RouteColorColWidth" ] = value;
            }
        }

        /// <summary>
        /// Route profile-type index, default 7.
        /// </summary>
        [DefaultSettingValueAttribute("7")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int RouteProfileTypeColIndex {
            get {
                return Convert.ToInt32( this[ "RouteProfileTypeColIndex" ] );
            }
            set {
                this[ "RouteProfileTypeColIndex" ] = value;
            }
        }

        /// <summary>
        /// Route profile-type width, default 60.
        /// </summary>
        [DefaultSettingValueAttribute("60")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int RouteProfileTypeColWidth {
            get {
                return Convert.ToInt32( this[ "RouteProfileTypeColWidth" ] );
            }
            set {
                this[ "RouteProfileTypeColWidth" ] = value;
            }
        }

        /// <summary>
        /// Route notes index, default 8, the last Route column.
        /// </summary>
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("8")]
        public int RouteNotesColIndex {
            get {
                return Convert.ToInt32( this[ "RouteNotesColIndex" ] );
            }
            set {
                this[ "RouteNotesColIndex" ] = value;
            }
        }

        /// <summary>
        /// Route notes width, default 240. The nine default Route widths total 60 + 240 + 6 × 60 +
        /// 240 = 900.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("240")]
        public int RouteNotesColWidth {
            get {
                // Renaming this property or its key string would detach any value already saved
                // under the old name, and the getter would then fall back to 240.
                return Convert.ToInt32( this[ "RouteNotesColWidth" ] );
            }
            set {
                this[ "RouteNotesColWidth" ] = value;
            }
        }

        /// <summary>
        /// Opens the Track group, whose ten columns default to the indexes 0 through 9. The symbol
        /// column defaults to 0.
        /// </summary>
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("0")]
        public int TrackSymbolColIndex {
            get {
                return Convert.ToInt32( this[ "TrackSymbolColIndex" ] );
            }
            set {
                this[ "TrackSymbolColIndex" ] = value;
            }
        }

        /// <summary>
        /// Track symbol width, default 60.
        /// </summary>
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("60")]
        public int TrackSymbolColWidth {
            get {
                return Convert.ToInt32( this[ "TrackSymbolColWidth" ] );
            }
            set {
                this[ "TrackSymbolColWidth" ] = value;
            }
        }

        /// <summary>
        /// Track name index, default 1.
        /// </summary>
        [DefaultSettingValueAttribute("1")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int TrackNameColIndex {
            get {
                return Convert.ToInt32( this[ "TrackNameColIndex" ] );
            }
            set {
                this[ "TrackNameColIndex" ] = value;
            }
        }

        /// <summary>
        /// Track name width, default 240.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("240")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int TrackNameColWidth {
            get {
                return Convert.ToInt32( this[ "TrackNameColWidth" ] );
            }
            set {
                this[ "TrackNameColWidth" ] = value;
            }
        }

        /// <summary>
        /// Track points index, default 2.
        /// </summary>
        [DefaultSettingValueAttribute("2")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int TrackPointsColIndex {
            get {
                return Convert.ToInt32( this[ "TrackPointsColIndex" ] );
            }
            set {
                this[ "TrackPointsColIndex" ] = value;
            }
        }

        /// <summary>
        /// Track points width, default 60.
        /// </summary>
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("60")]
        public int TrackPointsColWidth {
            get {
                return Convert.ToInt32( this[ "TrackPointsColWidth" ] );
            }
            set {
                this[ "TrackPointsColWidth" ] = value;
            }
        }

        /// <summary>
        /// Track start-time index, default 3.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("3")]
        public int TrackStartTimeColIndex {
            get {
                return Convert.ToInt32( this[ "TrackStartTimeColIndex" ] );
            }
            set {
                this[ "TrackStartTimeColIndex" ] = value;
            }
        }

        /// <summary>
        /// Track start-time width, default 120, twice the 60 given to elapsed time.
        /// </summary>
        [DefaultSettingValueAttribute("120")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int TrackStartTimeColWidth {
            get {
                return Convert.ToInt32( this[ "TrackStartTimeColWidth" ] );
            }
            set {
                this[ "TrackStartTimeColWidth" ] = value;
            }
        }

        /// <summary>
        /// Track elapsed-time index, default 4.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("4")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int TrackElapsedTimeColIndex {
            get {
                return Convert.ToInt32( this[ "TrackElapsedTimeColIndex" ] );
            }
            set {
                this[ "TrackElapsedTimeColIndex" ] = value;
            }
        }

        /// <summary>
        /// Track elapsed-time width, default 60.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("60")]
        public int TrackElapsedTimeColWidth {
            get {
                return Convert.ToInt32( this[ "TrackElapsedTimeColWidth" ] );
            }
            set {
                this[ "TrackElapsedTimeColWidth" ] = value;
            }
        }

        /// <summary>
        /// Track length index, default 5.
        /// </summary>
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("5")]
        public int TrackLengthColIndex {
            get {
                return Convert.ToInt32( this[ "TrackLengthColIndex" ] );
            }
            set {
                this[ "TrackLengthColIndex" ] = value;
            }
        }

        /// <summary>
        /// Track length width, default 60.
        /// </summary>
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("60")]
        public int TrackLengthColWidth {
            get {
                return Convert.ToInt32( this[ "TrackLengthColWidth" ] );
            }
            set {
                this[ "TrackLengthColWidth" ] = value;
            }
        }

        /// <summary>
        /// Track area index, default 6.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("6")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int TrackAreaColIndex {
            get {
                return Convert.ToInt32( this[ "TrackAreaColIndex" ] );
            }
            set {
                this[ "TrackAreaColIndex" ] = value;
            }
        }

        /// <summary>
        /// Track area width, default 88.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("88")]
        public int TrackAreaColWidth {
            get {
                return Convert.ToInt32( this[ "TrackAreaColWidth" ] );
            }
            set {
                this[ "TrackAreaColWidth" ] = value;
            }
        }

        /// <summary>
        /// Track average-speed index, default 7.
        /// </summary>
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("7")]
        public int TrackAvgSpeedColIndex {
            get {
                return Convert.ToInt32( this[ "TrackAvgSpeedColIndex" ] );
            }
            set {
                this[ "TrackAvgSpeedColIndex" ] = value;
            }
        }

        /// <summary>
        /// Track average-speed width, default 60.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("60")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int TrackAvgSpeedColWidth {
            get {
                return Convert.ToInt32( this[ "TrackAvgSpeedColWidth" ] );
            }
            set {
                this[ "TrackAvgSpeedColWidth" ] = value;
            }
        }

        /// <summary>
        /// Track color index, default 8.
        /// </summary>
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("8")]
        public int TrackColorColIndex {
            get {
                return Convert.ToInt32( this[ "TrackColorColIndex" ] );
            }
            set {
                this[ "TrackColorColIndex" ] = value;
            }
        }

        /// <summary>
        /// Track color width, default 60.
        /// </summary>
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("60")]
        public int TrackColorColWidth {
            get {
                return Convert.ToInt32( this[ "TrackColorColWidth" ] );
            }
            set {
                this[ "TrackColorColWidth" ] = value;
            }
        }

        /// <summary>
        /// Track notes index, default 9, the last Track column.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("9")]
        public int TrackNotesColIndex {
            get {
                return Convert.ToInt32( this[ "TrackNotesColIndex" ] );
            }
            set {
                this[ "TrackNotesColIndex" ] = value;
            }
        }

        /// <summary>
        /// Track notes width, default 240. The ten default Track widths add up to 60 + 240 + 60 +
        /// 120 + 60 + 60 + 88 + 60 + 60 + 240 = 1048.
        /// </summary>
        [DefaultSettingValueAttribute("240")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int TrackNotesColWidth {
            get {
                return Convert.ToInt32( this[ "TrackNotesColWidth" ] );
            }
            set {
                this[ "TrackNotesColWidth" ] = value;
            }
        }

        /// <summary>
        /// Opens the BirdsEye group, whose seven columns default to the indexes 0 through 6. The
        /// symbol column defaults to 0.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("0")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int BirdsEyeSymbolColIndex {
            get {
                return Convert.ToInt32( this[ "BirdsEyeSymbolColIndex" ] );
            }
            set {
                this[ "BirdsEyeSymbolColIndex" ] = value;
            }
        }

        /// <summary>
        /// BirdsEye symbol width, default 60.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("60")]
        public int BirdsEyeSymbolColWidth {
            get {
                return Convert.ToInt32( this[ "BirdsEyeSymbolColWidth" ] );
            }
            set {
                this[ "BirdsEyeSymbolColWidth" ] = value;
            }
        }

        /// <summary>
        /// BirdsEye name index, default 1.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("1")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int BirdsEyeNameColIndex {
            get {
                return Convert.ToInt32( this[ "BirdsEyeNameColIndex" ] );
            }
            set {
                this[ "BirdsEyeNameColIndex" ] = value;
            }
        }

        /// <summary>
        /// BirdsEye name width, default 240.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("240")]
        public int BirdsEyeNameColWidth {
            get {
                return Convert.ToInt32( this[ "BirdsEyeNameColWidth" ] );
            }
            set {
                this[ "BirdsEyeNameColWidth" ] = value;
            }
        }

        /// <summary>
        /// BirdsEye download-status index, default 2.
        /// </summary>
        [DefaultSettingValueAttribute("2")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        public int BirdsEyeDownloadStatusColIndex {
            get {
                return Convert.ToInt32( this[ "BirdsEyeDownloadStatusColIndex" ] );
            }
            set {
                this[ "BirdsEyeDownloadStatusColIndex" ] = value;
            }
        }

        /// <summary>
        /// BirdsEye download-status width, default 120.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("120")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int BirdsEyeDownloadStatusColWidth {
            get {
                return Convert.ToInt32( this[ "BirdsEyeDownloadStatusColWidth" ] );
            }
            set {
                this[ "BirdsEyeDownloadStatusColWidth" ] = value;
            }
        }

        /// <summary>
        /// BirdsEye area index, default 3.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("3")]
        [UserScopedSettingAttribute()]
        public int BirdsEyeAreaColIndex {
            get {
                return Convert.ToInt32( this[ "BirdsEyeAreaColIndex" ] );
            }
            set {
                this[ "BirdsEyeAreaColIndex" ] = value;
            }
        }

        /// <summary>
        /// BirdsEye area width, default 88, the same as the Track area width.
        /// </summary>
        [DefaultSettingValueAttribute("88")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int BirdsEyeAreaColWidth {
            get {
                return Convert.ToInt32( this[ "BirdsEyeAreaColWidth" ] );
            }
            set {
                this[ "BirdsEyeAreaColWidth" ] = value;
            }
        }

        /// <summary>
        /// BirdsEye provider index, default 4.
        /// </summary>
        [DefaultSettingValueAttribute("4")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int BirdsEyeProviderColIndex {
            get {
                return Convert.ToInt32( this[ "BirdsEyeProviderColIndex" ] );
            }
            set {
                this[ "BirdsEyeProviderColIndex" ] = value;
            }
        }

        /// <summary>
        /// BirdsEye provider width, default 90, a width no other column in this class uses by
        /// default.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("90")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int BirdsEyeProviderColWidth {
            get {
                return Convert.ToInt32( this[ "BirdsEyeProviderColWidth" ] );
            }
            set {
                this[ "BirdsEyeProviderColWidth" ] = value;
            }
        }

        /// <summary>
        /// BirdsEye download-date index, default 5.
        /// </summary>
        [DefaultSettingValueAttribute("5")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        public int BirdsEyeDownloadDateColIndex {
            get {
                return Convert.ToInt32( this[ "BirdsEyeDownloadDateColIndex" ] );
            }
            set {
                this[ "BirdsEyeDownloadDateColIndex" ] = value;
            }
        }

        /// <summary>
        /// BirdsEye download-date width, default 120.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("120")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int BirdsEyeDownloadDateColWidth {
            get {
                return Convert.ToInt32( this[ "BirdsEyeDownloadDateColWidth" ] );
            }
            set {
                this[ "BirdsEyeDownloadDateColWidth" ] = value;
            }
        }

        /// <summary>
        /// BirdsEye draw-order index, default 6. The Kml draw-order column defaults to index 2
        /// instead.
        /// </summary>
        [DefaultSettingValueAttribute("6")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int BirdsEyeDrawOrderColIndex {
            get {
                return Convert.ToInt32( this[ "BirdsEyeDrawOrderColIndex" ] );
            }
            set {
                this[ "BirdsEyeDrawOrderColIndex" ] = value;
            }
        }

        /// <summary>
        /// BirdsEye draw-order width, default 120. The seven default BirdsEye widths add up to 60 +
        /// 240 + 120 + 88 + 90 + 120 + 120 = 838.
        /// </summary>
        [DefaultSettingValueAttribute("120")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int BirdsEyeDrawOrderColWidth {
            get {
                return Convert.ToInt32( this[ "BirdsEyeDrawOrderColWidth" ] );
            }
            set {
                this[ "BirdsEyeDrawOrderColWidth" ] = value;
            }
        }

        /// <summary>
        /// Opens the Kml group, whose six columns default to the indexes 0 through 5. The symbol
        /// column defaults to 0.
        /// </summary>
        [DefaultSettingValueAttribute("0")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int KmlSymbolColIndex {
            get {
                return Convert.ToInt32( this[ "KmlSymbolColIndex" ] );
            }
            set {
                this[ "KmlSymbolColIndex" ] = value;
            }
        }

        /// <summary>
        /// Kml symbol width, default 60.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("60")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int KmlSymbolColWidth {
            get {
                return Convert.ToInt32( this[ "KmlSymbolColWidth" ] );
            }
            set {
                this[ "KmlSymbolColWidth" ] = value;
            }
        }

        /// <summary>
        /// Kml name index, default 1.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("1")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int KmlNameColIndex {
            get {
                return Convert.ToInt32( this[ "KmlNameColIndex" ] );
            }
            set {
                this[ "KmlNameColIndex" ] = value;
            }
        }

        /// <summary>
        /// Kml name width, default 240.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("240")]
        [UserScopedSettingAttribute()]
        public int KmlNameColWidth {
            get {
                return Convert.ToInt32( this[ "KmlNameColWidth" ] );
            }
            set {
                this[ "KmlNameColWidth" ] = value;
            }
        }

        /// <summary>
        /// Kml draw-order index, default 2.
        /// </summary>
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("2")]
        public int KmlDrawOrderColIndex {
            get {
                return Convert.ToInt32( this[ "KmlDrawOrderColIndex" ] );
            }
            set {
                this[ "KmlDrawOrderColIndex" ] = value;
            }
        }

        /// <summary>
        /// Kml draw-order width, default 120. All four Kml columns after the name default to this
        /// width.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("120")]
        public int KmlDrawOrderColWidth {
            get {
                return Convert.ToInt32( this[ "KmlDrawOrderColWidth" ] );
            }
            set {
                this[ "KmlDrawOrderColWidth" ] = value;
            }
        }

        /// <summary>
        /// Kml image-count index, default 3.
        /// </summary>
        [DefaultSettingValueAttribute("3")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int KmlImageCountColIndex {
            get {
                return Convert.ToInt32( this[ "KmlImageCountColIndex" ] );
            }
            set {
                this[ "KmlImageCountColIndex" ] = value;
            }
        }

        /// <summary>
        /// Kml image-count width, default 120.
        /// </summary>
        [DefaultSettingValueAttribute("120")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        public int KmlImageCountColWidth {
            get {
                return Convert.ToInt32( this[ "KmlImageCountColWidth" ] );
            }
            set {
                this[ "KmlImageCountColWidth" ] = value;
            }
        }

        /// <summary>
        /// Kml image-resolution index, default 4.
        /// </summary>
        [DefaultSettingValueAttribute("4")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        public int KmlImageResolutionColIndex {
            get {
                return Convert.ToInt32( this[ "KmlImageResolutionColIndex" ] );
            }
            set {
                this[ "KmlImageResolutionColIndex" ] = value;
            }
        }

        /// <summary>
        /// Kml image-resolution width, default 120.
        /// </summary>
        [DefaultSettingValueAttribute("120")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int KmlImageResolutionColWidth {
            get {
                return Convert.ToInt32( this[ "KmlImageResolutionColWidth" ] );
            }
            set {
                this[ "KmlImageResolutionColWidth" ] = value;
            }
        }

        /// <summary>
        /// Kml largest-file index, default 5, the last Kml column.
        /// </summary>
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("5")]
        public int KmlLargestFileColIndex {
            get {
                return Convert.ToInt32( this[ "KmlLargestFileColIndex" ] );
            }
            set {
                this[ "KmlLargestFileColIndex" ] = value;
            }
        }

        /// <summary>
        /// Kml largest-file width, default 120. The six default Kml widths total 60 + 240 + 4 × 120
        /// = 780.
        /// </summary>
        [DefaultSettingValueAttribute("120")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int KmlLargestFileColWidth {
            get {
                return Convert.ToInt32( this[ "KmlLargestFileColWidth" ] );
            }
            set {
                this[ "KmlLargestFileColWidth" ] = value;
            }
        }

        /// <summary>
        /// Opens the GeoCache group of twelve columns, whose default indexes are 0 through 10 and
        /// then 12 for found status. The symbol column defaults to 0.
        /// </summary>
        [DefaultSettingValueAttribute("0")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        public int GeoCacheSymbolColIndex {
            get {
                return Convert.ToInt32( this[ "GeoCacheSymbolColIndex" ] );
            }
            set {
                this[ "GeoCacheSymbolColIndex" ] = value;
            }
        }

        /// <summary>
        /// GeoCache symbol width, default 60.
        /// </summary>
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("60")]
        public int GeoCacheSymbolColWidth {
            get {
                return Convert.ToInt32( this[ "GeoCacheSymbolColWidth" ] );
            }
            set {
                this[ "GeoCacheSymbolColWidth" ] = value;
            }
        }

        /// <summary>
        /// GeoCache name index, default 1.
        /// </summary>
        [DefaultSettingValueAttribute("1")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int GeoCacheNameColIndex {
            get {
                return Convert.ToInt32( this[ "GeoCacheNameColIndex" ] );
            }
            set {
                this[ "GeoCacheNameColIndex" ] = value;
            }
        }

        /// <summary>
        /// GeoCache name width, default 240.
        /// </summary>
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("240")]
        public int GeoCacheNameColWidth {
            get {
                return Convert.ToInt32( this[ "GeoCacheNameColWidth" ] );
            }
            set {
                this[ "GeoCacheNameColWidth" ] = value;
            }
        }

        /// <summary>
        /// GeoCache type index, default 2.
        /// </summary>
        [DefaultSettingValueAttribute("2")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int GeoCacheTypeColIndex {
            get {
                return Convert.ToInt32( this[ "GeoCacheTypeColIndex" ] );
            }
            set {
                this[ "GeoCacheTypeColIndex" ] = value;
            }
        }

        /// <summary>
        /// GeoCache type width, default 60, where the AllData type column defaults to 150.
        /// </summary>
        [DefaultSettingValueAttribute("60")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int GeoCacheTypeColWidth {
            get {
                return Convert.ToInt32( this[ "GeoCacheTypeColWidth" ] );
            }
            set {
                this[ "GeoCacheTypeColWidth" ] = value;
            }
        }

        /// <summary>
        /// GeoCache awesomeness index, default 3.
        /// </summary>
        [DefaultSettingValueAttribute("3")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int GeoCacheAwesomenessColIndex {
            get {
                return Convert.ToInt32( this[ "GeoCacheAwesomenessColIndex" ] );
            }
            set {
                this[ "GeoCacheAwesomenessColIndex" ] = value;
            }
        }

        /// <summary>
        /// GeoCache awesomeness width, default 95, a width no other column in this class uses by
        /// default.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("95")]
        public int GeoCacheAwesomenessColWidth {
            get {
                return Convert.ToInt32( this[ "GeoCacheAwesomenessColWidth" ] );
            }
            set {
                this[ "GeoCacheAwesomenessColWidth" ] = value;
            }
        }

        /// <summary>
        /// GeoCache difficulty index, default 4.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("4")]
        [UserScopedSettingAttribute()]
        public int GeoCacheDifficultyColIndex {
            get {
                return Convert.ToInt32( this[ "GeoCacheDifficultyColIndex" ] );
            }
            set {
                this[ "GeoCacheDifficultyColIndex" ] = value;
            }
        }

        /// <summary>
        /// GeoCache difficulty width, default 80, the same as terrain, placed-by and found-status.
        /// </summary>
        [DefaultSettingValueAttribute("80")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int GeoCacheDifficultyColWidth {
            get {
                return Convert.ToInt32( this[ "GeoCacheDifficultyColWidth" ] );
            }
            set {
                this[ "GeoCacheDifficultyColWidth" ] = value;
            }
        }

        /// <summary>
        /// GeoCache terrain index, default 5.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("5")]
        [UserScopedSettingAttribute()]
        public int GeoCacheTerrainColIndex {
            get {
                return Convert.ToInt32( this[ "GeoCacheTerrainColIndex" ] );
            }
            set {
                this[ "GeoCacheTerrainColIndex" ] = value;
            }
        }

        /// <summary>
        /// GeoCache terrain width, default 80.
        /// </summary>
        [DefaultSettingValueAttribute("80")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int GeoCacheTerrainColWidth {
            get {
                return Convert.ToInt32( this[ "GeoCacheTerrainColWidth" ] );
            }
            set {
                this[ "GeoCacheTerrainColWidth" ] = value;
            }
        }

        /// <summary>
        /// GeoCache container index, default 6.
        /// </summary>
        [DefaultSettingValueAttribute("6")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int GeoCacheContainerColIndex {
            get {
                return Convert.ToInt32( this[ "GeoCacheContainerColIndex" ] );
            }
            set {
                this[ "GeoCacheContainerColIndex" ] = value;
            }
        }

        /// <summary>
        /// GeoCache container width, default 75.
        /// </summary>
        [DefaultSettingValueAttribute("75")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int GeoCacheContainerColWidth {
            get {
                return Convert.ToInt32( this[ "GeoCacheContainerColWidth" ] );
            }
            set {
                this[ "GeoCacheContainerColWidth" ] = value;
            }
        }

        /// <summary>
        /// GeoCache position index, default 7.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("7")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int GeoCachePositionColIndex {
            get {
                return Convert.ToInt32( this[ "GeoCachePositionColIndex" ] );
            }
            set {
                this[ "GeoCachePositionColIndex" ] = value;
            }
        }

        /// <summary>
        /// GeoCache position width, default 150.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("150")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int GeoCachePositionColWidth {
            get {
                return Convert.ToInt32( this[ "GeoCachePositionColWidth" ] );
            }
            set {
                this[ "GeoCachePositionColWidth" ] = value;
            }
        }

        /// <summary>
        /// GeoCache placed-by index, default 8.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("8")]
        public int GeoCachePlacedByColIndex {
            get {
                return Convert.ToInt32( this[ "GeoCachePlacedByColIndex" ] );
            }
            set {
                this[ "GeoCachePlacedByColIndex" ] = value;
            }
        }

        /// <summary>
        /// GeoCache placed-by width, default 80.
        /// </summary>
        [DefaultSettingValueAttribute("80")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        public int GeoCachePlacedByColWidth {
            get {
                return Convert.ToInt32( this[ "GeoCachePlacedByColWidth" ] );
            }
            set {
                this[ "GeoCachePlacedByColWidth" ] = value;
            }
        }

        /// <summary>
        /// GeoCache location index, default 9.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("9")]
        public int GeoCacheLocationColIndex {
            get {
                return Convert.ToInt32( this[ "GeoCacheLocationColIndex" ] );
            }
            set {
                this[ "GeoCacheLocationColIndex" ] = value;
            }
        }

        /// <summary>
        /// GeoCache location width, default 150.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("150")]
        [UserScopedSettingAttribute()]
        public int GeoCacheLocationColWidth {
            get {
                return Convert.ToInt32( this[ "GeoCacheLocationColWidth" ] );
            }
            set {
                this[ "GeoCacheLocationColWidth" ] = value;
            }
        }

        /// <summary>
        /// GeoCache GC-code index, default 10. Its width is declared after the found-status pair,
        /// which is harmless because lookup is by name.
        /// </summary>
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("10")]
        public int GeoCacheGCCodeColIndex {
            get {
                return Convert.ToInt32( this[ "GeoCacheGCCodeColIndex" ] );
            }
            set {
                this[ "GeoCacheGCCodeColIndex" ] = value;
            }
        }

        /// <summary>
        /// GeoCache found-status index, default 12, the highest default index in the class.
        /// </summary>
        [DefaultSettingValueAttribute("12")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int GeoCacheFoundStatusColIndex {
            get {
                return Convert.ToInt32( this[ "GeoCacheFoundStatusColIndex" ] );
            }
            set {
                this[ "GeoCacheFoundStatusColIndex" ] = value;
            }
        }

        /// <summary>
        /// GeoCache found-status width, default 80.
        /// </summary>
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("80")]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int GeoCacheFoundStatusColWidth {
            get {
                return Convert.ToInt32( this[ "GeoCacheFoundStatusColWidth" ] );
            }
            set {
                this[ "GeoCacheFoundStatusColWidth" ] = value;
            }
        }

        /// <summary>
        /// GeoCache GC-code width, default 70. The twelve default GeoCache widths add up to 60 +
        /// 240 + 60 + 95 + 80 + 80 + 75 + 150 + 80 + 150 + 70 + 80 = 1220.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("70")]
        public int GeoCacheGCCodeColWidth {
            get {
                return Convert.ToInt32( this[ "GeoCacheGCCodeColWidth" ] );
            }
            set {
                this[ "GeoCacheGCCodeColWidth" ] = value;
            }
        }

        /// <summary>
        /// Opens the GeoTaggedPhoto group of six columns. Their default indexes 0, 1, 3, 8, 9 and
        /// 10 repeat the Waypoint defaults for the same column kinds: symbol, name, position,
        /// display mode, date modified and date created.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("0")]
        [UserScopedSettingAttribute()]
        public int GeoTaggedPhotoSymbolColIndex {
            get {
                return Convert.ToInt32( this[ "GeoTaggedPhotoSymbolColIndex" ] );
            }
            set {
                this[ "GeoTaggedPhotoSymbolColIndex" ] = value;
            }
        }

        /// <summary>
        /// GeoTaggedPhoto symbol width, default 60.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("60")]
        public int GeoTaggedPhotoSymbolColWidth {
            get {
                return Convert.ToInt32( this[ "GeoTaggedPhotoSymbolColWidth" ] );
            }
            set {
                this[ "GeoTaggedPhotoSymbolColWidth" ] = value;
            }
        }

        /// <summary>
        /// GeoTaggedPhoto name index, default 1.
        /// </summary>
        [DefaultSettingValueAttribute("1")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int GeoTaggedPhotoNameColIndex {
            get {
                return Convert.ToInt32( this[ "GeoTaggedPhotoNameColIndex" ] );
            }
            set {
                this[ "GeoTaggedPhotoNameColIndex" ] = value;
            }
        }

        /// <summary>
        /// GeoTaggedPhoto name width, default 240.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("240")]
        [UserScopedSettingAttribute()]
        public int GeoTaggedPhotoNameColWidth {
            get {
                return Convert.ToInt32( this[ "GeoTaggedPhotoNameColWidth" ] );
            }
            set {
                this[ "GeoTaggedPhotoNameColWidth" ] = value;
            }
        }

        /// <summary>
        /// GeoTaggedPhoto position index, default 3, as for waypoints.
        /// </summary>
        [DefaultSettingValueAttribute("3")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int GeoTaggedPhotoPositionColIndex {
            get {
                return Convert.ToInt32( this[ "GeoTaggedPhotoPositionColIndex" ] );
            }
            set {
                this[ "GeoTaggedPhotoPositionColIndex" ] = value;
            }
        }

        /// <summary>
        /// GeoTaggedPhoto position width, default 150.
        /// </summary>
        [DefaultSettingValueAttribute("150")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int GeoTaggedPhotoPositionColWidth {
            get {
                return Convert.ToInt32( this[ "GeoTaggedPhotoPositionColWidth" ] );
            }
            set {
                this[ "GeoTaggedPhotoPositionColWidth" ] = value;
            }
        }

        /// <summary>
        /// GeoTaggedPhoto display-mode index, default 8, as for waypoints.
        /// </summary>
        [DefaultSettingValueAttribute("8")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int GeoTaggedPhotoDisplayModeColIndex {
            get {
                return Convert.ToInt32( this[ "GeoTaggedPhotoDisplayModeColIndex" ] );
            }
            set {
                this[ "GeoTaggedPhotoDisplayModeColIndex" ] = value;
            }
        }

        /// <summary>
        /// GeoTaggedPhoto display-mode width, default 88.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("88")]
        [UserScopedSettingAttribute()]
        public int GeoTaggedPhotoDisplayModeColWidth {
            get {
                return Convert.ToInt32( this[ "GeoTaggedPhotoDisplayModeColWidth" ] );
            }
            set {
                this[ "GeoTaggedPhotoDisplayModeColWidth" ] = value;
            }
        }

        /// <summary>
        /// GeoTaggedPhoto date-modified index, default 9.
        /// </summary>
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("9")]
        public int GeoTaggedPhotoDateModifiedColIndex {
            get {
                return Convert.ToInt32( this[ "GeoTaggedPhotoDateModifiedColIndex" ] );
            }
            set {
                this[ "GeoTaggedPhotoDateModifiedColIndex" ] = value;
            }
        }

        /// <summary>
        /// GeoTaggedPhoto date-created index, default 10.
        /// </summary>
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [DefaultSettingValueAttribute("10")]
        public int GeoTaggedPhotoDateCreatedColIndex {
            get {
                return Convert.ToInt32( this[ "GeoTaggedPhotoDateCreatedColIndex" ] );
            }
            set {
                this[ "GeoTaggedPhotoDateCreatedColIndex" ] = value;
            }
        }

        /// <summary>
        /// GeoTaggedPhoto date-modified width, default 130, the same as the Waypoint date widths.
        /// </summary>
        [DefaultSettingValueAttribute("130")]
        [UserScopedSettingAttribute()]
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        public int GeoTaggedPhotoDateModifiedColWidth {
            get {
                return Convert.ToInt32( this[ "GeoTaggedPhotoDateModifiedColWidth" ] );
            }
            set {
                this[ "GeoTaggedPhotoDateModifiedColWidth" ] = value;
            }
        }

        /// <summary>
        /// GeoTaggedPhoto date-created width, default 130. The six default GeoTaggedPhoto widths
        /// add up to 60 + 240 + 150 + 88 + 130 + 130 = 798.
        /// </summary>
        [SettingsSerializeAs(SettingsSerializeAs.String)]
        [UserScopedSettingAttribute()]
        [DefaultSettingValueAttribute("130")]
        public int GeoTaggedPhotoDateCreatedColWidth {
            get {
                return Convert.ToInt32( this[ "GeoTaggedPhotoDateCreatedColWidth" ] );
            }
            set {
                // Like every setter in this class, this stores the int without bounds checks, so a
                // zero or negative width is kept and returned as is on the next read.
                this[ "GeoTaggedPhotoDateCreatedColWidth" ] = value;
            }
        }
    }
}
