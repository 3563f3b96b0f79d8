/*
 * Holds the program's per-user preferences: main window and dialog geometry, splitter positions,
 * list sort choices, tool strip places and visibility, whether various prompts appear, and map,
 * unit and database options. Each attributed property wraps the ApplicationSettingsBase indexer,
 * keyed by a string that must match the property name exactly, or the indexer throws
 * SettingsPropertyNotFoundException. On first access the base class loads the whole set from the
 * user-scoped store, turning text values into typed ones with the invariant-culture type converter
 * and reading binary ones back as objects. Setters change only the in-memory value and raise the
 * base class's change events; nothing is written until Save is called on the instance.
 */
using System;


namespace bc
{
	/// <summary>
	/// Internal, so only this assembly reaches these values. The base class also offers Reload,
	/// Reset and Upgrade, which replace the in-memory values from the store, from the declared
	/// defaults or from an earlier user store, dropping any unsaved assignments.
	/// </summary>
	internal class ApplicationOptions_t : System.Configuration.ApplicationSettingsBase
	{
		/// <summary>
		/// Kept in binary form because a Dictionary has no type converter to text. No
		/// DefaultSettingValue is declared and nothing here creates the dictionary, so a caller
		/// that must add entries has to assign one first if the getter yields none.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.Binary)]
		public global::System.Collections.Generic.Dictionary<string, bool> IsDisplayGroupCollapsed {
			// Hands back the stored dictionary object itself, so adding, removing or changing
			// entries alters the setting in memory without passing through the setter, and
			// therefore without raising SettingChanging or PropertyChanged.
			get { return (global::System.Collections.Generic.Dictionary<string, bool>)this["IsDisplayGroupCollapsed"]; }
			// Assigning through the indexer raises the base class's SettingChanging event, which a
			// handler can cancel, and then PropertyChanged; the new dictionary reaches the store
			// only on the next Save.
			set { this["IsDisplayGroupCollapsed"] = (global::System.Collections.Generic.Dictionary<string, bool>)value; }
		}

		/// <summary>
		/// Same storage rules as IsDisplayGroupCollapsed: binary form, no declared default, and a
		/// getter that returns the live dictionary. Binary form keeps each DateTime value as a
		/// whole rather than converting it to and from text.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.Binary)]
		public global::System.Collections.Generic.Dictionary<int, DateTime> DeviceAdventurePromptLogs {
			get { return (global::System.Collections.Generic.Dictionary<int, DateTime>)this["DeviceAdventurePromptLogs"]; }
			set { this["DeviceAdventurePromptLogs"] = (global::System.Collections.Generic.Dictionary<int, DateTime>)value; }
		}

		/// <summary>
		/// The Rectangle converter reads the default text as X, Y, Width, Height with the invariant
		/// comma separator, so every locale gets a first-run rectangle at 100,100 that is 1000 wide
		/// and 720 high, with its right edge at 1100 and bottom at 820.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue( "100,100,1000,720" )]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Rectangle Bounds {
			// Unboxing needs the stored object to be a Rectangle, which the converter produces
			// from text; a null stored object would make the unboxing cast throw
			// NullReferenceException rather than return an empty rectangle.
			get { return (global::System.Drawing.Rectangle)this["Bounds"]; }
			// The struct is boxed into the store as a copy, so later changes to the caller's
			// Rectangle variable do not reach the setting until it is assigned again.
			set { this["Bounds"] = (global::System.Drawing.Rectangle)value; }
		}

		/// <summary>
		/// Size defaults are width then height, so this dialog first opens 780 wide and 530 high.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("780,530")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Size RoutePropertiesDialogSize {
			get { return (global::System.Drawing.Size)this["RoutePropertiesDialogSize"]; }
			set { this["RoutePropertiesDialogSize"] = (global::System.Drawing.Size)value; }
		}


		/// <summary>
		/// Same 780 by 530 default as the route dialog but under its own key, so resizing one
		/// dialog leaves the other's saved size as it was.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("780,530")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Size TrackPropertiesDialogSize {
			get { return (global::System.Drawing.Size)this["TrackPropertiesDialogSize"]; }
			set { this["TrackPropertiesDialogSize"] = (global::System.Drawing.Size)value; }
		}


		/// <summary>
		/// Starts at 600 by 400, smaller than the route and track dialogs.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("600,400")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Size BaseStationPropertiesDialogSize {
			get { return (global::System.Drawing.Size)this["BaseStationPropertiesDialogSize"]; }
			set { this["BaseStationPropertiesDialogSize"] = (global::System.Drawing.Size)value; }
		}

		/// <summary>
		/// Taller than wide at first: 350 wide by 533 high.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("350,533")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Size WaypointPropertiesDialogSize {
			get { return (global::System.Drawing.Size)this["WaypointPropertiesDialogSize"]; }
			set { this["WaypointPropertiesDialogSize"] = (global::System.Drawing.Size)value; }
		}

		/// <summary>
		/// The space after the comma is accepted because each part is parsed as an integer and
		/// surrounding white space is allowed, giving 652 wide by 477 high.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("652, 477")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Size VideoWaypointPropertiesDialogSize {
			get { return (global::System.Drawing.Size)this["VideoWaypointPropertiesDialogSize"]; }
			set { this["VideoWaypointPropertiesDialogSize"] = (global::System.Drawing.Size)value; }
		}

		/// <summary>
		/// Also written with a space after the comma; parses to 360 wide by 305 high.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("360, 305")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Size AnnotationPropertiesDialogSize {
			get { return (global::System.Drawing.Size)this["AnnotationPropertiesDialogSize"]; }
			set { this["AnnotationPropertiesDialogSize"] = (global::System.Drawing.Size)value; }
		}

		/// <summary>
		/// Starts at 725 by 575.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("725,575")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Size GeoTagPhotoPropertiesDialogSize {
			get { return (global::System.Drawing.Size)this["GeoTagPhotoPropertiesDialogSize"]; }
			set { this["GeoTagPhotoPropertiesDialogSize"] = (global::System.Drawing.Size)value; }
		}

		/// <summary>
		/// Starts at 640 by 480.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("640,480")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Size GeoCachePropertiesDialogSize {
			get { return (global::System.Drawing.Size)this["GeoCachePropertiesDialogSize"]; }
			set { this["GeoCachePropertiesDialogSize"] = (global::System.Drawing.Size)value; }
		}

		/// <summary>
		/// Shares its 680 by 340 default with BulkOverlayPropertiesDialogSize, but each is stored
		/// under its own key.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("680,340")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Size KmlPropertiesDialogSize {
			get { return (global::System.Drawing.Size)this["KmlPropertiesDialogSize"]; }
			set { this["KmlPropertiesDialogSize"] = (global::System.Drawing.Size)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("750,370")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Size JnxPropertiesDialogSize {
			get { return (global::System.Drawing.Size)this["JnxPropertiesDialogSize"]; }
			set { this["JnxPropertiesDialogSize"] = (global::System.Drawing.Size)value; }
		}

		/// <summary>
		/// At 1100 by 360 this starts wider than the JnxPropertiesDialogSize default of 750 by 370,
		/// yet 10 lower.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("1100,360")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Size JnxMediumDpiPropertiesDialogSize {
			get { return (global::System.Drawing.Size)this["JnxMediumDpiPropertiesDialogSize"]; }
			set { this["JnxMediumDpiPropertiesDialogSize"] = (global::System.Drawing.Size)value; }
		}

		/// <summary>
		/// The bulk route and bulk track dialogs both start at 780 by 230 and are saved separately.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("780,230")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Size BulkRoutePropertiesDialogSize {
			get { return (global::System.Drawing.Size)this["BulkRoutePropertiesDialogSize"]; }
			set { this["BulkRoutePropertiesDialogSize"] = (global::System.Drawing.Size)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("780,230")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Size BulkTrackPropertiesDialogSize {
			get { return (global::System.Drawing.Size)this["BulkTrackPropertiesDialogSize"]; }
			set { this["BulkTrackPropertiesDialogSize"] = (global::System.Drawing.Size)value; }
		}

		/// <summary>
		/// Starts at 350 by 500, 33 lower than the single waypoint dialog's 350 by 533.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("350,500")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Size BulkWaypointPropertiesDialogSize {
			get { return (global::System.Drawing.Size)this["BulkWaypointPropertiesDialogSize"]; }
			set { this["BulkWaypointPropertiesDialogSize"] = (global::System.Drawing.Size)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("680,340")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Size BulkOverlayPropertiesDialogSize {
			get { return (global::System.Drawing.Size)this["BulkOverlayPropertiesDialogSize"]; }
			set { this["BulkOverlayPropertiesDialogSize"] = (global::System.Drawing.Size)value; }
		}

		/// <summary>
		/// The enum converter parses the default by member name, so the FormWindowState member
		/// Normal must exist under that name; a stored name that no longer matches a member would
		/// not parse.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("Normal")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Windows.Forms.FormWindowState PropertiesDialogWindowState {
			get { return (global::System.Windows.Forms.FormWindowState)this["PropertiesDialogWindowState"]; }
			set { this["PropertiesDialogWindowState"] = (global::System.Windows.Forms.FormWindowState)value; }
		}

		/// <summary>
		/// The text 0,0,0,0 equals Rectangle.Empty, so until bounds are saved this value has zero
		/// width and height at the origin.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("0,0,0,0")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Rectangle WaypointSelectionDialogBounds {
			get { return (global::System.Drawing.Rectangle)this["WaypointSelectionDialogBounds"]; }
			set { this["WaypointSelectionDialogBounds"] = (global::System.Drawing.Rectangle)value; }
		}

		/// <summary>
		/// None is the SortOrder member for no sorting, so the waypoint selection list starts
		/// unsorted.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("None")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Windows.Forms.SortOrder WaypointSelectionDialogSortOrder {
			get { return (global::System.Windows.Forms.SortOrder)this["WaypointSelectionDialogSortOrder"]; }
			set { this["WaypointSelectionDialogSortOrder"] = (global::System.Windows.Forms.SortOrder)value; }
		}

		/// <summary>
		/// Parsed as a DataColumnType_t member name; the enum must keep a member named eName for
		/// this default to load.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("eName")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public DataColumnType_t WaypointSelectionDialogSortByColumn {
			get { return (DataColumnType_t)this["WaypointSelectionDialogSortByColumn"]; }
			set { this["WaypointSelectionDialogSortByColumn"] = (DataColumnType_t)value; }
		}

		/// <summary>
		/// Starts at the origin 0,0.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("0,0")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Point PropertiesDialogPosition {
			get { return (global::System.Drawing.Point)this["PropertiesDialogPosition"]; }
			set { this["PropertiesDialogPosition"] = (global::System.Drawing.Point)value; }
		}

		/// <summary>
		/// Default is 210. Each splitter value is stored as text and read back through
		/// Convert.ToInt32.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("210")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public int FolderMapSplitterDistance {
			get {
				// Convert.ToInt32 accepts the boxed int the converter produces and also other
				// numeric types or digit strings; a null stored object gives 0 rather than an
				// exception.
				return Convert.ToInt32(this["FolderMapSplitterDistance"]);
			}
			set {
				// The cast is an identity cast; the int is boxed as-is into the store.
				this["FolderMapSplitterDistance"] = (int)value;
			}
		}

		/// <summary>
		/// Same default of 210 as FolderMapSplitterDistance but stored separately.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("210")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public int DataViewSplitterDistance {
			get {
				return Convert.ToInt32(this["DataViewSplitterDistance"]);
			}
			set {
				this["DataViewSplitterDistance"] = (int)value;
			}
		}

		/// <summary>
		/// Default is 490, the largest of the splitter defaults.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("490")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public int ContentFindSplitterDistance {
			get {
				return Convert.ToInt32(this["ContentFindSplitterDistance"]);
			}
			set {
				this["ContentFindSplitterDistance"] = (int)value;
			}
		}

		/// <summary>
		/// Default is 208, two below the two 210 defaults.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("208")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public int FolderSplitterDistance {
			get {
				return Convert.ToInt32(this["FolderSplitterDistance"]);
			}
			set {
				this["FolderSplitterDistance"] = (int)value;
			}
		}

		/// <summary>
		/// Default is 407.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("407")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public int MapViewSplitterDistance {
			get {
				return Convert.ToInt32(this["MapViewSplitterDistance"]);
			}
			set {
				this["MapViewSplitterDistance"] = (int)value;
			}
		}

		/// <summary>
		/// Read as X 610, Y 0, width 160, height 170, so on first run the window's right edge is at
		/// 770 and its bottom at 170.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("610,0,160,170")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Rectangle MiniMapWindowBounds {
			get { return (global::System.Drawing.Rectangle)this["MiniMapWindowBounds"]; }
			set { this["MiniMapWindowBounds"] = (global::System.Drawing.Rectangle)value; }
		}

		/// <summary>
		/// Parsed by member name like PropertiesDialogWindowState and stored under a separate key.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("Normal")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Windows.Forms.FormWindowState WindowState {
			get { return (global::System.Windows.Forms.FormWindowState)this["WindowState"]; }
			set { this["WindowState"] = (global::System.Windows.Forms.FormWindowState)value; }
		}

		/// <summary>
		/// Default true. The bool flags in this class differ in their getters: Convert.ToBoolean
		/// accepts a boxed bool and also the strings true and false in any letter case, while the
		/// getters that cast need a boxed bool.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool VisibleMiniMap {
			get { return Convert.ToBoolean(this["VisibleMiniMap"]); }
			set { this["VisibleMiniMap"] = (bool)value; }
		}

		public bool UseGlobalTimeControl
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		/// <summary>
		/// Defaults to -1, so code that reads this must be ready for a negative value.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("-1")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public int MaxPointsOnRouteFromTrack {
			get {
				return Convert.ToInt32(this["MaxPointsOnRouteFromTrack"]);
			}
			set {
				this["MaxPointsOnRouteFromTrack"] = (int)value;
			}
		}

		/// <summary>
		/// Parsed as the OnscreenControlViewMode_t member named eAuto.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("eAuto")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public OnscreenControlViewMode_t ViewMode {
			get { return (OnscreenControlViewMode_t)this["ViewMode"]; }
			set { this["ViewMode"] = (OnscreenControlViewMode_t)value; }
		}

		/// <summary>
		/// Parsed as the AppDisplayMode_t member named eMap.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("eMap")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public AppDisplayMode_t AppDisplayMode {
			get { return (AppDisplayMode_t)this["AppDisplayMode"]; }
			set { this["AppDisplayMode"] = (AppDisplayMode_t)value; }
		}

		/// <summary>
		/// Parsed as the DataFilterType_t member named eAll.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("eAll")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public DataFilterType_t UserDataFilter {
			get { return (DataFilterType_t)this["UserDataFilter"]; }
			set { this["UserDataFilter"] = (DataFilterType_t)value; }
		}

		/// <summary>
		/// Default true, like most of the confirmation and dialog flags that follow; each is stored
		/// under its own key.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ShowDeleteUserDataConfirmation {
			get { return Convert.ToBoolean(this["ShowDeleteUserDataConfirmation"]); }
			set { this["ShowDeleteUserDataConfirmation"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ShowDeleteCloudStorageFolderConfirmation {
			get { return Convert.ToBoolean(this["ShowDeleteCloudStorageFolderConfirmation"]); }
			set { this["ShowDeleteCloudStorageFolderConfirmation"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ShowDeleteFolderConfirmation {
			get { return Convert.ToBoolean(this["ShowDeleteFolderConfirmation"]); }
			set { this["ShowDeleteFolderConfirmation"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ShowRemoveFolderConfirmation {
			get { return Convert.ToBoolean(this["ShowRemoveFolderConfirmation"]); }
			set { this["ShowRemoveFolderConfirmation"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ShowRemoveListConfirmation {
			get { return Convert.ToBoolean(this["ShowRemoveListConfirmation"]); }
			set { this["ShowRemoveListConfirmation"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ShowExportOverlayWarningConfirmation {
			get { return Convert.ToBoolean(this["ShowExportOverlayWarningConfirmation"]); }
			set { this["ShowExportOverlayWarningConfirmation"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ShowBirdsEyeAvailableDialog {
			get { return Convert.ToBoolean(this["ShowBirdsEyeAvailableDialog"]); }
			set { this["ShowBirdsEyeAvailableDialog"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ShowDeviceAdventureCreateDialog {
			get { return Convert.ToBoolean(this["ShowDeviceAdventureCreateDialog"]); }
			set { this["ShowDeviceAdventureCreateDialog"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ShowFullScreenTipDialog
		{
			get { return Convert.ToBoolean(this["ShowFullScreenTipDialog"]); }
			set { this["ShowFullScreenTipDialog"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ShowBirdsEyeDownloadFailedDialog {
			get { return Convert.ToBoolean(this["ShowBirdsEyeDownloadFailedDialog"]); }
			set { this["ShowBirdsEyeDownloadFailedDialog"] = (bool)value; }
		}

		/// <summary>
		/// Unlike the flags around it, this defaults to false.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("false")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool DoNotShowWarningsOnlyImportDialog {
			get { return Convert.ToBoolean(this["DoNotShowWarningsOnlyImportDialog"]); }
			set { this["DoNotShowWarningsOnlyImportDialog"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ShowDownloadAgainWarningConfirmation {
			get { return Convert.ToBoolean(this["ShowDownloadAgainWarningConfirmation"]); }
			set { this["ShowDownloadAgainWarningConfirmation"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ShowSaveBaseStationContactsDialog {
			get { return Convert.ToBoolean(this["ShowSaveBaseStationContactsDialog"]); }
			set { this["ShowSaveBaseStationContactsDialog"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ShowRouteMatchDeviceMapNotification {
			get { return Convert.ToBoolean(this["ShowRouteMatchDeviceMapNotification"]); }
			set { this["ShowRouteMatchDeviceMapNotification"] = (bool)value; }
		}

		/// <summary>
		/// Stored separately from ShowSaveBaseStationContactsDialog; nothing in these accessors
		/// ties the two values together.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool SaveBaseStationContacts {
			get { return Convert.ToBoolean(this["SaveBaseStationContacts"]); }
			set { this["SaveBaseStationContacts"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ShowRouteCreationDialog {
			get { return Convert.ToBoolean(this["ShowRouteCreationDialog"]); }
			set { this["ShowRouteCreationDialog"] = (bool)value; }
		}

		/// <summary>
		/// The cast unboxes directly, so it works only when the stored object is a boxed int, which
		/// the Int32 converter yields from the text 0; unlike the Convert.ToInt32 getters, any
		/// other stored type throws InvalidCastException.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("0")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public int SelectedPhotoShareService {
			get {
				return ((int)(this["SelectedPhotoShareService"]));
			}
			set {
				this["SelectedPhotoShareService"] = (int)value;
			}
		}

		/// <summary>
		/// The default is the literal text None, not null, so code testing for an unset value must
		/// compare against that text.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("None")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public string PreviousVersionString {
			get {
				// A plain reference cast: a null stored object comes back as null, and an object
				// that is not a string throws InvalidCastException.
				return ((string)(this["PreviousVersionString"]));
			}
			set {
				this["PreviousVersionString"] = (string)value;
			}
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public string SelectedDisplayGroup {
			get {
				return ((string)(this["SelectedDisplayGroup"]));
			}
			set {
				this["SelectedDisplayGroup"] = (string)value;
			}
		}

		/// <summary>
		/// Parsed as the ToolType_t member named eHand.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("eHand")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public ToolType_t SelectedTool {
			get {
				return ((ToolType_t)(this["SelectedTool"]));
			}
			set {
				this["SelectedTool"] = (ToolType_t)value;
			}
		}

		/// <summary>
		/// The map view and the data view each keep their own sort order and sort column; both
		/// pairs start with no order and the eSymbol column.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("None")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public System.Windows.Forms.SortOrder MapViewSortOrder {
			get {
				// Unboxes straight to SortOrder, so the stored object must be a boxed SortOrder,
				// as the enum converter yields.
				return ((System.Windows.Forms.SortOrder)(this["MapViewSortOrder"]));
			}
			set {
				this["MapViewSortOrder"] = (System.Windows.Forms.SortOrder)value;
			}
		}

		/// <summary>
		/// Must name a DataColumnType_t member; eSymbol is the default here and for
		/// DataViewSortByColumn.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("eSymbol")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public DataColumnType_t MapViewSortByColumn {
			get {
				return ((DataColumnType_t)(this["MapViewSortByColumn"]));
			}
			set {
				this["MapViewSortByColumn"] = (DataColumnType_t)value;
			}
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("None")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public System.Windows.Forms.SortOrder DataViewSortOrder {
			get {
				return ((System.Windows.Forms.SortOrder)(this["DataViewSortOrder"]));
			}
			set {
				this["DataViewSortOrder"] = (System.Windows.Forms.SortOrder)value;
			}
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("eSymbol")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public DataColumnType_t DataViewSortByColumn {
			get {
				return ((DataColumnType_t)(this["DataViewSortByColumn"]));
			}
			set {
				this["DataViewSortByColumn"] = (DataColumnType_t)value;
			}
		}

		/// <summary>
		/// Default false, as are AutoCenterMapForRoutes and AdvancedViewForRoutes; all three use
		/// Convert.ToBoolean.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("false")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool AutoCenterMapForTracks {
			get { return Convert.ToBoolean(this["AutoCenterMapForTracks"]); }
			set { this["AutoCenterMapForTracks"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("false")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool AutoCenterMapForRoutes {
			get { return Convert.ToBoolean(this["AutoCenterMapForRoutes"]); }
			set { this["AutoCenterMapForRoutes"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("false")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool AdvancedViewForRoutes {
			get { return Convert.ToBoolean(this["AdvancedViewForRoutes"]); }
			set { this["AdvancedViewForRoutes"] = (bool)value; }
		}

		/// <summary>
		/// Read with Convert.ToInt32; the two plot series start with different defaults, 1 and 2.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("1")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public int ProfilePlotYSeries1Type {
			get {
				return Convert.ToInt32(this["ProfilePlotYSeries1Type"]);
			}
			set {
				this["ProfilePlotYSeries1Type"] = (int)value;
			}
		}

		/// <summary>
		/// Default 2, differing from the first series' default of 1.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("2")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public int ProfilePlotYSeries2Type {
			get {
				return Convert.ToInt32(this["ProfilePlotYSeries2Type"]);
			}
			set {
				this["ProfilePlotYSeries2Type"] = (int)value;
			}
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ShowIntroDialog {
			get { return Convert.ToBoolean(this["ShowIntroDialog"]); }
			set { this["ShowIntroDialog"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("false")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ShowNamedTrailOptions {
			get { return Convert.ToBoolean(this["ShowNamedTrailOptions"]); }
			set { this["ShowNamedTrailOptions"] = (bool)value; }
		}

		/// <summary>
		/// Parsed as the RemovableMediaTransferMode_t member named eGpx.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("eGpx")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public RemovableMediaTransferMode_t RemovableMediaTransferMode {
			get {
				return ((RemovableMediaTransferMode_t)(this["RemovableMediaTransferMode"]));
			}
			set {
				this["RemovableMediaTransferMode"] = (RemovableMediaTransferMode_t)value;
			}
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("false")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ShowLocalGridOptions {
			get { return Convert.ToBoolean(this["ShowLocalGridOptions"]); }
			set { this["ShowLocalGridOptions"] = (bool)value; }
		}

		/// <summary>
		/// Kept apart from ShowLocalGridOptions and LocalGridId; nothing here requires one to be
		/// set before another.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("false")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool UseLocalGrid {
			get { return Convert.ToBoolean(this["UseLocalGrid"]); }
			set { this["UseLocalGrid"] = (bool)value; }
		}

		/// <summary>
		/// The default of 25 is supplied by DefaultSettingValue, since a value-type setting with no
		/// default would come back as 0 rather than null.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("25")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public int LocalGridId {
			get {
				object r = this["LocalGridId"];
				// Should the indexer give back no object, this returns the same 25 as the declared
				// default; without the test, Convert.ToInt32 would turn null into 0.
				if (r == null) {
					return 25;
				}
				return Convert.ToInt32(r);
			}
			set {
				// Any int is stored; the getter applies no range check.
				this["LocalGridId"] = (int)value;
			}
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public string UserEmail {
			// Convert.ToString maps a null stored object to an empty string, so this getter never
			// returns null, unlike the string getters that cast.
			get {
				return Convert.ToString(this["UserEmail"]);
			}
			set {
				this["UserEmail"] = (string)value;
			}
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("false")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool LoadCustomToolbarState {
			get { return Convert.ToBoolean(this["LoadCustomToolbarState"]); }
			set { this["LoadCustomToolbarState"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ShowAdventureSideBanner {
			get { return Convert.ToBoolean(this["ShowAdventureSideBanner"]); }
			set { this["ShowAdventureSideBanner"] = (bool)value; }
		}

		/// <summary>
		/// Uses a plain cast, so unlike UserEmail a null stored object comes back as null.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public string BirdsEyeDeviceSelectionDeviceName {
			get {
				return ((string)(this["BirdsEyeDeviceSelectionDeviceName"]));
			}
			set {
				this["BirdsEyeDeviceSelectionDeviceName"] = (string)value;
			}
		}

		/// <summary>
		/// Each tool strip from here on has a location paired with a visibility flag under separate
		/// keys; every location starts at 0,0 and only the flags' defaults differ.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("0,0")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Point ViewToolStripLocation {
			get { return (global::System.Drawing.Point)this["ViewToolStripLocation"]; }
			set { this["ViewToolStripLocation"] = (global::System.Drawing.Point)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ViewToolStripVisible {
			// The cast unboxes directly, so unlike VisibleMiniMap's Convert.ToBoolean it throws
			// InvalidCastException if the stored object is not a boxed bool and
			// NullReferenceException if it is null.
			get { return ((bool)(this["ViewToolStripVisible"])); }
			set { this["ViewToolStripVisible"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("0,0")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Point EditToolStripLocation {
			get { return (global::System.Drawing.Point)this["EditToolStripLocation"]; }
			set { this["EditToolStripLocation"] = (global::System.Drawing.Point)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool EditToolStripVisible {
			get { return ((bool)(this["EditToolStripVisible"])); }
			set { this["EditToolStripVisible"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("0,0")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Point DrawingToolStripLocation {
			get { return (global::System.Drawing.Point)this["DrawingToolStripLocation"]; }
			set { this["DrawingToolStripLocation"] = (global::System.Drawing.Point)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool DrawingToolStripVisible {
			get { return ((bool)(this["DrawingToolStripVisible"])); }
			set { this["DrawingToolStripVisible"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("0,0")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Point EditFeaturesToolStripLocation {
			get { return (global::System.Drawing.Point)this["EditFeaturesToolStripLocation"]; }
			set { this["EditFeaturesToolStripLocation"] = (global::System.Drawing.Point)value; }
		}

		/// <summary>
		/// Starts hidden, unlike the view, edit and drawing tool strips.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("false")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool EditFeaturesToolStripVisible {
			get { return ((bool)(this["EditFeaturesToolStripVisible"])); }
			set { this["EditFeaturesToolStripVisible"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("0,0")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Point ViewToolsToolStripLocation {
			get { return (global::System.Drawing.Point)this["ViewToolsToolStripLocation"]; }
			set { this["ViewToolsToolStripLocation"] = (global::System.Drawing.Point)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ViewToolsToolStripVisible {
			get { return ((bool)(this["ViewToolsToolStripVisible"])); }
			set { this["ViewToolsToolStripVisible"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("0,0")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Point ProductSelectionToolStripLocation {
			get { return (global::System.Drawing.Point)this["ProductSelectionToolStripLocation"]; }
			set { this["ProductSelectionToolStripLocation"] = (global::System.Drawing.Point)value; }
		}

		/// <summary>
		/// Starts hidden.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("false")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ProductSelectionToolStripVisible {
			get { return ((bool)(this["ProductSelectionToolStripVisible"])); }
			set { this["ProductSelectionToolStripVisible"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("0,0")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Point ActivityProfilesToolStripLocation {
			get { return (global::System.Drawing.Point)this["ActivityProfilesToolStripLocation"]; }
			set { this["ActivityProfilesToolStripLocation"] = (global::System.Drawing.Point)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ActivityProfilesToolStripVisible {
			get { return ((bool)(this["ActivityProfilesToolStripVisible"])); }
			set { this["ActivityProfilesToolStripVisible"] = (bool)value; }
		}

		/// <summary>
		/// A second flag for this tool strip with no location of its own; it defaults to false
		/// while the strip itself defaults to visible.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("false")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ActivityProfilesToolStripNameVisible {
			get { return ((bool)(this["ActivityProfilesToolStripNameVisible"])); }
			set { this["ActivityProfilesToolStripNameVisible"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("0,0")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Point DeviceSendReceiveToolStripLocation {
			get { return (global::System.Drawing.Point)this["DeviceSendReceiveToolStripLocation"]; }
			set { this["DeviceSendReceiveToolStripLocation"] = (global::System.Drawing.Point)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool DeviceSendReceiveToolStripVisible {
			get { return ((bool)(this["DeviceSendReceiveToolStripVisible"])); }
			set { this["DeviceSendReceiveToolStripVisible"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("0,0")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Point DetailLevelToolStripLocation {
			get { return (global::System.Drawing.Point)this["DetailLevelToolStripLocation"]; }
			set { this["DetailLevelToolStripLocation"] = (global::System.Drawing.Point)value; }
		}

		/// <summary>
		/// The detail level, animator and animator statistics strips all start hidden.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("false")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool DetailLevelToolStripVisible {
			get { return ((bool)(this["DetailLevelToolStripVisible"])); }
			set { this["DetailLevelToolStripVisible"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("0,0")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Point AnimatorToolStripLocation {
			get { return (global::System.Drawing.Point)this["AnimatorToolStripLocation"]; }
			set { this["AnimatorToolStripLocation"] = (global::System.Drawing.Point)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("false")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool AnimatorToolStripVisible {
			get { return ((bool)(this["AnimatorToolStripVisible"])); }
			set { this["AnimatorToolStripVisible"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("0,0")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Point AnimatorStatsToolStripLocation {
			get { return (global::System.Drawing.Point)this["AnimatorStatsToolStripLocation"]; }
			set { this["AnimatorStatsToolStripLocation"] = (global::System.Drawing.Point)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("false")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool AnimatorStatsToolStripVisible {
			get { return ((bool)(this["AnimatorStatsToolStripVisible"])); }
			set { this["AnimatorStatsToolStripVisible"] = (bool)value; }
		}

		/// <summary>
		/// Default true, read with a direct cast like the tool strip flags.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool DisplayTaskDialogAtStartup {
			get { return ((bool)(this["DisplayTaskDialogAtStartup"])); }
			set { this["DisplayTaskDialogAtStartup"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("0,0")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Point TaskLauncherToolStripLocation {
			get { return (global::System.Drawing.Point)this["TaskLauncherToolStripLocation"]; }
			set { this["TaskLauncherToolStripLocation"] = (global::System.Drawing.Point)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool TaskLauncherToolStripVisible {
			get { return ((bool)(this["TaskLauncherToolStripVisible"])); }
			set { this["TaskLauncherToolStripVisible"] = (bool)value; }
		}

		/// <summary>
		/// Here the visibility flag comes before its location; the order of properties does not
		/// affect storage, which is keyed by name.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("false")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool AreaAvoidancesToolStripVisible {
			get { return ((bool)(this["AreaAvoidancesToolStripVisible"])); }
			set { this["AreaAvoidancesToolStripVisible"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("0,0")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public global::System.Drawing.Point AreaAvoidancesToolStripLocation {
			get { return (global::System.Drawing.Point)this["AreaAvoidancesToolStripLocation"]; }
			set { this["AreaAvoidancesToolStripLocation"] = (global::System.Drawing.Point)value; }
		}

		/// <summary>
		/// A flag with no paired location; starts false.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("false")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool PointerToolVisible {
			get { return ((bool)(this["PointerToolVisible"])); }
			set { this["PointerToolVisible"] = (bool)value; }
		}

		/// <summary>
		/// Stored independently of Display3DMap, so nothing in these accessors stops both from
		/// being true or both from being false.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool Display2DMap {
			get { return ((bool)(this["Display2DMap"])); }
			set { this["Display2DMap"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("false")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool Display3DMap {
			get { return ((bool)(this["Display3DMap"])); }
			set { this["Display3DMap"] = (bool)value; }
		}

		/// <summary>
		/// The declared default is 60, and the getter also falls back to 60 for stored values
		/// outside 20 to 85.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("60")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public double PitchAngle {
			get {
				double ret = Convert.ToDouble(this["PitchAngle"]);

				// Both ends are inclusive: 85 and 20 are kept, while 85.5 or 19.9 give 60. NaN
				// needs its own test because every comparison with NaN is false, so it would pass
				// the range checks unchanged.
				if (ret > 85 || ret < 20.0d || double.IsNaN(ret) || double.IsInfinity(ret))
				{
					// Only the value returned is corrected; the stored value is left as it was, so
					// an out-of-range entry is replaced again on every read until it is
					// overwritten.
					ret = 60.0d; //defaults
				}

				return ret;
			}
			set {
				// No range check on write; a value such as 90 is stored as given and reads back as
				// 60.
				this["PitchAngle"] = (double)value;
			}
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ShowDriverVersionWarningDialog {
			get { return Convert.ToBoolean(this["ShowDriverVersionWarningDialog"]); }
			set { this["ShowDriverVersionWarningDialog"] = (bool)value; }
		}

		/// <summary>
		/// Parsed as the DriverCheckResult_t member named eUnknown.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("eUnknown")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public DriverCheckResult_t DriverCheckResult {
			get { return (DriverCheckResult_t)this["DriverCheckResult"]; }
			set { this["DriverCheckResult"] = (DriverCheckResult_t)value; }
		}

		/// <summary>
		/// Defaults to -1 and is read by unboxing, so the stored object must be a boxed int.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("-1")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public int TripPlannerFolderId {
			get {
				return ((int)(this["TripPlannerFolderId"]));
			}
			set {
				this["TripPlannerFolderId"] = (int)value;
			}
		}

		/// <summary>
		/// A string-to-string dictionary kept in binary form with no declared default; like the
		/// other dictionaries, its getter returns the live object, so entry edits skip the change
		/// events.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.Binary)]
		public global::System.Collections.Generic.Dictionary<string, string> UserDatabaseNames {
			get { return (global::System.Collections.Generic.Dictionary<string, string>)this["UserDatabaseNames"]; }
			set { this["UserDatabaseNames"] = (global::System.Collections.Generic.Dictionary<string, string>)value; }
		}

		/// <summary>
		/// Stored separately from UserDatabaseNames; nothing here checks that this name matches any
		/// entry there.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public string CurrentDatabaseName {
			get {
				return ((string)(this["CurrentDatabaseName"]));
			}
			set {
				this["CurrentDatabaseName"] = (string)value;
			}
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool AllowOnlineSearch {
			get { return Convert.ToBoolean(this["AllowOnlineSearch"]); }
			set { this["AllowOnlineSearch"] = (bool)value; }
		}

		/// <summary>
		/// The device-attached flags read by direct unboxing and both start false.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("false")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool TruckingDeviceHasBeenAttached {
			get {
				return ((bool)(this["TruckingDeviceHasBeenAttached"]));
			}
			set {
				this["TruckingDeviceHasBeenAttached"] = (bool)value;
			}
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("false")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool RvDeviceHasBeenAttached {
			get {
				return ((bool)(this["RvDeviceHasBeenAttached"]));
			}
			set {
				this["RvDeviceHasBeenAttached"] = (bool)value;
			}
		}

		/// <summary>
		/// Binary form with no declared default; the getter returns the live list, so adding or
		/// removing items changes the setting without raising change events.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.Binary)]
		public global::System.Collections.Generic.List<string> LastAddedWaypointCategories {
			get { return (global::System.Collections.Generic.List<string>)this["LastAddedWaypointCategories"]; }
			set { this["LastAddedWaypointCategories"] = (global::System.Collections.Generic.List<string>)value; }
		}

		/// <summary>
		/// Cast without extra parentheses, but it is the same direct unboxing as the other cast
		/// bool getters.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool UseAltToEditInHandTool {
			get { return (bool)this["UseAltToEditInHandTool"]; }
			set { this["UseAltToEditInHandTool"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool AllowUseAltToEditWarning {
			get { return (bool)this["AllowUseAltToEditWarning"]; }
			set { this["AllowUseAltToEditWarning"] = (bool)value; }
		}

		/// <summary>
		/// Stored apart from PreferInstalledMap, which defaults to false while this defaults to
		/// true.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ShowPreferInstalledMapDialog {
			get { return Convert.ToBoolean(this["ShowPreferInstalledMapDialog"]); }
			set { this["ShowPreferInstalledMapDialog"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("false")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool PreferInstalledMap {
			get { return Convert.ToBoolean(this["PreferInstalledMap"]); }
			set { this["PreferInstalledMap"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ShowShareWaypointOnRouteSplitDialog {
			get { return Convert.ToBoolean(this["ShowShareWaypointOnRouteSplitDialog"]); }
			set { this["ShowShareWaypointOnRouteSplitDialog"] = (bool)value; }
		}

		/// <summary>
		/// Defaults to false, while ShowShareWaypointOnRouteSplitDialog defaults to true; the two
		/// are stored separately.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("false")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ShareWaypointOnRouteSplit {
			get { return Convert.ToBoolean(this["ShareWaypointOnRouteSplit"]); }
			set { this["ShareWaypointOnRouteSplit"] = (bool)value; }
		}

		/// <summary>
		/// Read by direct unboxing, so the stored object must be a boxed int; the default is 202.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("202")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public int MostRecentSearchCategory {
			get {
				return ((int)(this["MostRecentSearchCategory"]));
			}
			set {
				this["MostRecentSearchCategory"] = (int)value;
			}
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool ShowInstallDorlerenExpressNotification {
			get { return Convert.ToBoolean(this["ShowInstallDorlerenExpressNotification"]); }
			set { this["ShowInstallDorlerenExpressNotification"] = (bool)value; }
		}

		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("true")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public bool DisplayMapTooltip {
			// Default true, read through Convert.ToBoolean.
			get { return Convert.ToBoolean(this["DisplayMapTooltip"]); }
			set { this["DisplayMapTooltip"] = (bool)value; }
		}

		/// <summary>
		/// The default is 3000.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("3000")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public int MapTooltipDelay {
			// Convert.ToInt32 lets any numeric stored value through, and no range check is
			// applied, so zero or negative values reach callers unchanged, unlike PitchAngle.
			get { return Convert.ToInt32(this["MapTooltipDelay"]); }
			set { this["MapTooltipDelay"] = (int)value; }
		}

		/// <summary>
		/// The units chosen on the units panel: the measurement system, then the area, depth,
		/// distance, elevation, temperature and pressure units, as numbers joined by commas. Empty
		/// until the user keeps a choice: the region's system then applies.
		/// </summary>
		[global::System.Configuration.UserScopedSetting()]
		[global::System.Configuration.DefaultSettingValue("")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		public string MeasurementUnits {
			// The plain cast returns a null stored object as null, whereas UserEmail's
			// Convert.ToString would give an empty string.
			get { return (string)this["MeasurementUnits"]; }
			// The string is stored as given with no check of its comma-separated layout; parsing
			// and validating it is left to the code that reads it.
			set { this["MeasurementUnits"] = value; }
		}
	}
}
