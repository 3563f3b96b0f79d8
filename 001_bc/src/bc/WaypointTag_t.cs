/*
 * Keeps one managed tag per native waypoint in a static map, keyed by a string read from the
 * waypoint id, so every caller asking for the same waypoint shares one object. Waypoint builds a
 * tag on first request and Load fills it through the native LoadWaypointTag call. The static
 * Handle methods refresh, rekey or drop tags as the database changes. Each setter compares the new
 * value with the old, stores it and marks mHasChanged unless a load is under way. Its On method
 * then writes the tag back through SaveWaypointTag before raising the matching event.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using gdb;
using NativeInterop;
using Standard;

namespace bc {
	/// <summary>
	///     WaypointTag_t
	/// </summary>
	internal partial class WaypointTag_t : Named_t, IDisposable {

		/// <summary>
		/// Shared by every tag and static handler; the key is the managed string read 28 bytes into
		/// a waypoint id, the same field Equals compares.
		/// </summary>
		private static Dictionary<string,WaypointTag_t> mTagMap;

		/// <summary>
		/// Builds the map once, before any static lookup or handler can read it.
		/// </summary>
		static WaypointTag_t() {
			mTagMap = new Dictionary<string, WaypointTag_t>();
		}

		/// <summary>
		/// Empties the map through Collections.Erase; a tag already handed out stays usable by
		/// whoever holds it, but the next lookup builds a new one.
		/// </summary>
		public static void Flush() {
			Cli.Infrastructure.Collections.Erase(mTagMap);
		}

		/// <summary>
		/// Two tags are equal when the native strings at offset 28 of their ids match, which is the
		/// field their map keys are read from; other must not be null, since its Id is read.
		/// </summary>
		public unsafe bool Equals(WaypointTag_t other) {
			WaypointId_t* id = Id;
			return Module1.AreStringsEqual((NativeString*)((byte*)other.Id + 28), (NativeString*)((byte*)id + 28));
		}

		/// <summary>
		/// Geocache data is flagged only for an id whose getType() is 17 and whose waypoint reports
		/// nonzero wizard_solved_stages. When the flag turns false, a geocache tag already built is
		/// neither updated nor released.
		/// </summary>
		public unsafe void UpdateGeocache(WaypointId_t* aId, Waypoint_t* aWpt) {
			bool b = aId->getType() == 17 && aWpt->getGsak().wizard_solved_stages != 0;
			mHasGeocacheData = b;
			// A geocache tag not yet built is left for the GeoCache getter to create lazily, so
			// only an existing one is refreshed here.
			if (b && mGeoCache != null) mGeoCache.Update(WaypointIdHandle.op_PointerDereference(mId));
		}

		#region - Properties -
		/// <summary>
		/// Points into the native id this tag cloned for itself, not the caller's pointer, so it
		/// stays valid after the caller frees its own id.
		/// </summary>
		public unsafe WaypointId_t* Id {
			get { return WaypointIdHandle.op_PointerDereference(mId); }
		}

		/// <summary>
		/// Set while loading, this leaves mHasChanged false, so OnAltitudeChanged raises the event
		/// but SaveInternal writes nothing.
		/// </summary>
		public double Altitude {
			get { return mAltitude; }
			set {
				// Exact floating-point comparison means any tiny difference saves and raises the
				// event; Equals takes an unknown value (NaN) set again for no change.
				if (!mAltitude.Equals(value)) {
					mAltitude = value;
					mHasChanged = !mReceivingUpdate;
					OnAltitudeChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Uses the same exact comparison and save-then-raise path as Altitude.
		/// </summary>
		public double Depth {
			get { return mDepth; }
			set {
				if (!mDepth.Equals(value)) {
					mDepth = value;
					mHasChanged = !mReceivingUpdate;
					OnDepthChanged(EventArgs.Empty);
				}
			}
		}

		public string Description {
			get { return mDescription; }
			set {
				// Compares trimmed but stores the value as given: "  note" over "note" is no
				// change, while "note2 " is stored with its trailing space. Neither the old nor
				// the new value may be null.
				if (mDescription.Trim() != value.Trim()) {
					mDescription = value;
					mHasChanged = !mReceivingUpdate;
					OnDescriptionChanged(EventArgs.Empty);
				}
			}
		}

		public DisplayModeTag_t DisplayMode {
			get { return mDisplayMode; }
			set {
				// Reference comparison, so a distinct but equal display-mode object still counts
				// as a change and is saved.
				if (!ReferenceEquals(mDisplayMode, value)) {
					mDisplayMode = value;
					mHasChanged = !mReceivingUpdate;
					OnDisplayModeChanged(EventArgs.Empty);
				}
			}
		}

		public string GeoCacheName {
			get { return GetGeoCacheName(); }
		}

		/// <summary>
		/// Built on first read only when geocache data is flagged; otherwise the getter returns
		/// whatever is held, which may be null.
		/// </summary>
		public unsafe GeoCacheTag_t GeoCache {
			get {
				if (mHasGeocacheData && mGeoCache == null) {
					mGeoCache = GeoCacheTag_t.CreateFromWaypointId(WaypointIdHandle.op_PointerDereference(mId));
				}
				return mGeoCache;
			}
			set {
				// Setting null while geocache data is flagged makes the next read build a fresh
				// tag from the id.
				if (!ReferenceEquals(mGeoCache, value)) {
					mGeoCache = value;
					mHasChanged = !mReceivingUpdate;
					OnGeoCacheChanged(EventArgs.Empty);
				}
			}
		}

		public bool HasGeocacheData {
			get { return mHasGeocacheData; }
		}

		public bool HasImage {
			get { return mHasImage; }
		}

		public bool IsVideoWaypoint {
			get { return mIsVideoWaypoint; }
		}

		public bool IsGeotaggedPhoto {
			get { return mIsGeotaggedPhoto; }
		}

		public GeotaggedPhoto_t PhotoWaypoint {
			get { return mGeotaggedPhoto; }
		}

		public List<string> Links {
			get { return mLinks; }
			set {
				// A count mismatch decides at once; otherwise items are compared in order until
				// one differs. For example, ["a","b"] replaced by ["a","c"] matches at index 0 and
				// differs at index 1, so the list is replaced and saved. mLinksChanged keeps the
				// result after the setter returns.
				mLinksChanged = value.Count != mLinks.Count;
				for (int i = 0; !mLinksChanged && i < mLinks.Count; i++) {
					mLinksChanged = !mLinks[i].Equals(value[i]);
				}
				if (mLinksChanged) {
					mLinks = value;
					mHasChanged = !mReceivingUpdate;
					OnLinksChanged(EventArgs.Empty);
				}
			}
		}

		public List<string> UserCategories {
			get { return mUserCategories; }
			set {
				// Same ordered comparison as Links; value must not be null, since its Count is
				// read first.
				mUserCategoriesChanged = value.Count != mUserCategories.Count;
				for (int i = 0; !mUserCategoriesChanged && i < mUserCategories.Count; i++) {
					mUserCategoriesChanged = !mUserCategories[i].Equals(value[i]);
				}
				if (mUserCategoriesChanged) {
					mUserCategories = value;
					mHasChanged = !mReceivingUpdate;
					OnUserCategoriesChanged(EventArgs.Empty);
				}
			}
		}

		public override string Name {
			get { return mName; }
			set {
				// Names are stored trimmed and compared trimmed, so "  A " over "A" is no change.
				string trimmed = value.Trim();
				if (mName.Trim() != trimmed) {
					mName = trimmed;
					mHasChanged = !mReceivingUpdate;
					OnNameChanged(EventArgs.Empty);
				}
			}
		}

		public PositionTag_t Position {
			get { return mPosition; }
			set {
				// Module1.PositionsEqual decides equality, so the rule for what counts as a moved
				// position lives there, not here.
				if (!Module1.PositionsEqual(value, mPosition)) {
					mPosition = value;
					mHasChanged = !mReceivingUpdate;
					OnPositionChanged(EventArgs.Empty);
				}
			}
		}

		public double Proximity {
			get { return mProximity; }
			set {
				if (!mProximity.Equals(value)) {
					mProximity = value;
					mHasChanged = !mReceivingUpdate;
					OnProximityChanged(EventArgs.Empty);
				}
			}
		}

		public Symbol_t Symbol {
			get { return mSymbol; }
			set {
				// Compared with Symbol_t's != operator.
				if (value != mSymbol) {
					mSymbol = value;
					mHasChanged = !mReceivingUpdate;
					OnSymbolChanged(EventArgs.Empty);
				}
			}
		}

		public double Temperature {
			get { return mTemperature; }
			set {
				if (!mTemperature.Equals(value)) {
					mTemperature = value;
					mHasChanged = !mReceivingUpdate;
					OnTemperatureChanged(EventArgs.Empty);
				}
			}
		}

		public string Street {
			get { return mStreet; }
			set {
				// Stored trimmed and compared trimmed: "  Main St " over "Main St" is no change,
				// while "Oak" replaces it. City, State, Zip, Country and Phone follow the same
				// rule.
				string trimmed = value.Trim();
				if (mStreet.Trim() != trimmed) {
					mStreet = trimmed;
					mHasChanged = !mReceivingUpdate;
					OnStreetChanged(EventArgs.Empty);
				}
			}
		}

		public string City {
			get { return mCity; }
			set {
				string trimmed = value.Trim();
				if (mCity.Trim() != trimmed) {
					mCity = trimmed;
					mHasChanged = !mReceivingUpdate;
					OnCityChanged(EventArgs.Empty);
				}
			}
		}

		public string State {
			get { return mState; }
			set {
				string trimmed = value.Trim();
				if (mState.Trim() != trimmed) {
					mState = trimmed;
					mHasChanged = !mReceivingUpdate;
					OnStateChanged(EventArgs.Empty);
				}
			}
		}

		public string Zip {
			get { return mZip; }
			set {
				string trimmed = value.Trim();
				if (mZip.Trim() != trimmed) {
					mZip = trimmed;
					mHasChanged = !mReceivingUpdate;
					OnZipChanged(EventArgs.Empty);
				}
			}
		}

		public string Country {
			get { return mCountry; }
			set {
				string trimmed = value.Trim();
				if (mCountry.Trim() != trimmed) {
					mCountry = trimmed;
					mHasChanged = !mReceivingUpdate;
					OnCountryChanged(EventArgs.Empty);
				}
			}
		}

		public string Phone {
			get { return mPhone; }
			set {
				string trimmed = value.Trim();
				if (mPhone.Trim() != trimmed) {
					mPhone = trimmed;
					mHasChanged = !mReceivingUpdate;
					OnPhoneChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>The dates the store keeps for the waypoint, set as it loads (no edit of the user's).</summary>
		public string DateCreated {
			// These setters never set mHasChanged, so a load that changes a date raises the event
			// without writing the tag back.
			get { return mDateCreated; }
			internal set {
				if (value != mDateCreated) {
					mDateCreated = value;
					OnDateCreatedChanged(EventArgs.Empty);
				}
			}
		}

		public string DateModified {
			get { return mDateModified; }
			internal set {
				if (value != mDateModified) {
					mDateModified = value;
					OnDateModifiedChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Never assigned after construction in this class, so it stays empty unless the native
		/// loader sets the field.
		/// </summary>
		public string VideoUrl {
			get { return mVideoUrl; }
		}
		#endregion

		#region - Events -
		public event System.EventHandler AltitudeChanged;

		/// <summary>
		/// The handler is copied to a local before the null test, so a subscriber removed between
		/// the test and the call cannot cause a null invocation; every raise_ helper below does the
		/// same.
		/// </summary>
		protected void raise_AltitudeChanged(object value0, System.EventArgs value1) {
			var handler = AltitudeChanged;
			if (handler != null) handler.Invoke(value0, value1);
		}

		public event System.EventHandler DepthChanged;

		protected void raise_DepthChanged(object value0, System.EventArgs value1) {
			var handler = DepthChanged;
			if (handler != null) handler.Invoke(value0, value1);
		}

		public event System.EventHandler DescriptionChanged;

		protected void raise_DescriptionChanged(object value0, System.EventArgs value1) {
			var handler = DescriptionChanged;
			if (handler != null) handler.Invoke(value0, value1);
		}

		public event System.EventHandler DisplayModeChanged;

		protected void raise_DisplayModeChanged(object value0, System.EventArgs value1) {
			var handler = DisplayModeChanged;
			if (handler != null) handler.Invoke(value0, value1);
		}

		public event System.EventHandler GeoCacheChanged;

		protected void raise_GeoCacheChanged(object value0, System.EventArgs value1) {
			var handler = GeoCacheChanged;
			if (handler != null) handler.Invoke(value0, value1);
		}

		public event System.EventHandler LinksChanged;

		protected void raise_LinksChanged(object value0, System.EventArgs value1) {
			var handler = LinksChanged;
			if (handler != null) handler.Invoke(value0, value1);
		}

		public event System.EventHandler UserCategoriesChanged;

		protected void raise_UserCategoriesChanged(object value0, System.EventArgs value1) {
			var handler = UserCategoriesChanged;
			if (handler != null) handler.Invoke(value0, value1);
		}

		public event System.EventHandler PositionChanged;

		protected void raise_PositionChanged(object value0, System.EventArgs value1) {
			var handler = PositionChanged;
			if (handler != null) handler.Invoke(value0, value1);
		}

		public event System.EventHandler ProximityChanged;

		protected void raise_ProximityChanged(object value0, System.EventArgs value1) {
			var handler = ProximityChanged;
			if (handler != null) handler.Invoke(value0, value1);
		}

		public event System.EventHandler SymbolChanged;

		protected void raise_SymbolChanged(object value0, System.EventArgs value1) {
			var handler = SymbolChanged;
			if (handler != null) handler.Invoke(value0, value1);
		}

		public event System.EventHandler TemperatureChanged;

		protected void raise_TemperatureChanged(object value0, System.EventArgs value1) {
			var handler = TemperatureChanged;
			if (handler != null) handler.Invoke(value0, value1);
		}

		public event System.EventHandler ThumbnailChanged;

		protected void raise_ThumbnailChanged(object value0, System.EventArgs value1) {
			var handler = ThumbnailChanged;
			if (handler != null) handler.Invoke(value0, value1);
		}

		public event System.EventHandler StreetChanged;

		protected void raise_StreetChanged(object value0, System.EventArgs value1) {
			var handler = StreetChanged;
			if (handler != null) handler.Invoke(value0, value1);
		}

		public event System.EventHandler CityChanged;

		protected void raise_CityChanged(object value0, System.EventArgs value1) {
			var handler = CityChanged;
			if (handler != null) handler.Invoke(value0, value1);
		}

		public event System.EventHandler StateChanged;

		protected void raise_StateChanged(object value0, System.EventArgs value1) {
			var handler = StateChanged;
			if (handler != null) handler.Invoke(value0, value1);
		}

		public event System.EventHandler ZipChanged;

		protected void raise_ZipChanged(object value0, System.EventArgs value1) {
			var handler = ZipChanged;
			if (handler != null) handler.Invoke(value0, value1);
		}

		public event System.EventHandler CountryChanged;

		protected void raise_CountryChanged(object value0, System.EventArgs value1) {
			var handler = CountryChanged;
			if (handler != null) handler.Invoke(value0, value1);
		}

		public event System.EventHandler PhoneChanged;

		protected void raise_PhoneChanged(object value0, System.EventArgs value1) {
			var handler = PhoneChanged;
			if (handler != null) handler.Invoke(value0, value1);
		}

		public event System.EventHandler DateCreatedChanged;

		protected void raise_DateCreatedChanged(object value0, System.EventArgs value1) {
			var handler = DateCreatedChanged;
			if (handler != null) handler.Invoke(value0, value1);
		}

		public event System.EventHandler DateModifiedChanged;

		protected void raise_DateModifiedChanged(object value0, System.EventArgs value1) {
			var handler = DateModifiedChanged;
			if (handler != null) handler.Invoke(value0, value1);
		}

		/// <summary>
		/// Saving comes before raising, so handlers of every Changed event see the native waypoint
		/// already written.
		/// </summary>
		protected void OnAltitudeChanged(EventArgs e) {
			SaveInternal();
			raise_AltitudeChanged(this, e);
		}

		protected void OnDepthChanged(EventArgs e) {
			SaveInternal();
			raise_DepthChanged(this, e);
		}

		protected void OnDescriptionChanged(EventArgs e) {
			SaveInternal();
			raise_DescriptionChanged(this, e);
		}

		protected void OnDisplayModeChanged(EventArgs e) {
			SaveInternal();
			raise_DisplayModeChanged(this, e);
		}

		protected void OnGeoCacheChanged(EventArgs e) {
			SaveInternal();
			raise_GeoCacheChanged(this, e);
		}

		protected void OnLinksChanged(EventArgs e) {
			SaveInternal();
			raise_LinksChanged(this, e);
		}

		protected void OnUserCategoriesChanged(EventArgs e) {
			SaveInternal();
			raise_UserCategoriesChanged(this, e);
		}

		protected void OnNameChanged(EventArgs e) {
			SaveInternal();
			raise_NameChanged(this, e);
		}

		protected void OnProximityChanged(EventArgs e) {
			SaveInternal();
			raise_ProximityChanged(this, e);
		}

		protected void OnSymbolChanged(EventArgs e) {
			SaveInternal();
			raise_SymbolChanged(this, e);
		}

		protected void OnTemperatureChanged(EventArgs e) {
			SaveInternal();
			raise_TemperatureChanged(this, e);
		}

		protected void OnStreetChanged(EventArgs e) {
			SaveInternal();
			raise_StreetChanged(this, e);
		}

		protected void OnCityChanged(EventArgs e) {
			SaveInternal();
			raise_CityChanged(this, e);
		}

		protected void OnStateChanged(EventArgs e) {
			SaveInternal();
			raise_StateChanged(this, e);
		}

		protected void OnZipChanged(EventArgs e) {
			SaveInternal();
			raise_ZipChanged(this, e);
		}

		protected void OnCountryChanged(EventArgs e) {
			SaveInternal();
			raise_CountryChanged(this, e);
		}

		protected void OnPhoneChanged(EventArgs e) {
			SaveInternal();
			raise_PhoneChanged(this, e);
		}

		protected void OnDateCreatedChanged(EventArgs e) {
			SaveInternal();
			raise_DateCreatedChanged(this, e);
		}

		protected void OnDateModifiedChanged(EventArgs e) {
			SaveInternal();
			raise_DateModifiedChanged(this, e);
		}

		/// <summary>
		/// A thumbnail is not a stored value, so no save is attempted here.
		/// </summary>
		protected void OnThumbnailChanged(EventArgs e) {
			raise_ThumbnailChanged(this, e);
		}
		#endregion

		#region - Event_Handlers -
		/// <summary>
		/// Empties the map in the same way as Flush when the waypoint store is cleared.
		/// </summary>
		public static void HandleWaypointClear() {
			Cli.Infrastructure.Collections.Erase(mTagMap);
		}
		#endregion
	
		#region - Lookup -
		/// <summary>
		/// The shared tag of the waypoint whose id names it, made and kept in the map on first use.
		/// Null when the selected group's database holds no such waypoint.
		/// </summary>
		public static unsafe WaypointTag_t Waypoint(WaypointId_t* aId) {
			// Reads the key from the caller's id; a missing waypoint is not cached, so a later
			// call searches the database again.
			string key = Module1.ToManagedString((NativeString*)((byte*)aId + 28));
			WaypointTag_t tag;
			if (!mTagMap.TryGetValue(key, out tag)) {
				// Looks in the database that the current selection displays, so the same id can
				// give null under another selection.
				Waypoint_t* waypoint = Module1.FindWaypoint(Module1.GetSelection().DisplayDatabase(), aId);
				if (waypoint == null) return null;
				tag = new WaypointTag_t(aId, waypoint);
				mTagMap[key] = tag;
			}
			return tag;
		}

		/// <summary>
		/// A cached tag answers at once. Otherwise the key is resolved to an id in the displayed
		/// database and passed to the id overload, which reads the map key from that id.
		/// </summary>
		public static unsafe WaypointTag_t Waypoint(string aKey) {
			WaypointTag_t tag;
			if (mTagMap.TryGetValue(aKey, out tag)) return tag;
			WaypointId_t* id = Module1.FindWaypointId(Module1.GetSelection().DisplayDatabase(), aKey);
			return id == null ? null : Waypoint(id);
		}

		private unsafe WaypointTag_t(WaypointId_t* aId, Waypoint_t* aWaypoint) {
			// The id is cloned and wrapped in a handle the tag owns and releases in Dispose(bool).
			mId = new WaypointIdHandle(Module1.CloneWaypointId(aId));
			mName = Module1.ToManagedString((NativeString*)((byte*)aId + 28));
			// Strings start empty and lists start empty because the setters Load drives call Trim
			// and Count on the old values, which would fail on null.
			mDescription = mStreet = mCity = mState = mZip = mCountry = mPhone = string.Empty;
			mDateCreated = mDateModified = mVideoUrl = string.Empty;
			mLinks = new List<string>();
			mUserCategories = new List<string>();
			Load(aId, aWaypoint);
		}

		/// <summary>
		/// The native side sets the values through the properties while mReceivingUpdate holds, so
		/// they are not taken for edits to save.
		/// </summary>
		private unsafe void Load(WaypointId_t* aId, Waypoint_t* aWaypoint) {
			// Set before any value arrives so each setter leaves mHasChanged false; the finally
			// block resets it even if the native load throws.
			mReceivingUpdate = true;
			try {
				Module1.LoadWaypointTag(this, aId, aWaypoint);
				// The kind stands 52 bytes into the id: 14 is a geotagged photo, 16 a video, each
				// with its image at the path that GetWaypointImagePath reads.
				int kind = *(int*)((byte*)aId + 52);
				mIsGeotaggedPhoto = kind == 14;
				mIsVideoWaypoint = kind == 16;
				// The image path is read only for photo or video kinds; any other kind leaves no
				// GeotaggedPhoto_t, so HasImage and thumbnails stay off.
				mGeotaggedPhoto = (mIsGeotaggedPhoto || mIsVideoWaypoint) ? new GeotaggedPhoto_t(Module1.GetWaypointImagePath(aId, aWaypoint)) : null;
				mHasImage = mGeotaggedPhoto != null && System.IO.File.Exists(mGeotaggedPhoto.FilePath);
				// Runs inside the load so any geocache refresh it triggers counts as loaded data
				// too.
				UpdateGeocache(aId, aWaypoint);
			}
			finally {
				mReceivingUpdate = false;
			}
		}

		/// <summary>
		/// A waypoint updated in the database refreshes its tag, if one was made.
		/// </summary>
		public static unsafe void HandleWaypointUpdate(WaypointId_t* aId, Waypoint_t* aWaypoint) {
			// Only tags already built are refreshed. Changed values still raise their events, so
			// bound views redraw without writing back.
			WaypointTag_t tag;
			if (mTagMap.TryGetValue(Module1.ToManagedString((NativeString*)((byte*)aId + 28)), out tag)) {
				tag.Load(aId, aWaypoint);
			}
		}

		/// <summary>
		/// A waypoint left the database: the tag kept under its key leaves the map (its holders
		/// keep it). One that took another key (aNewKey) keeps its tag under that key, the tag's id
		/// and name following, so that the windows bound to it show the waypoint and edit it still.
		/// </summary>
		public static unsafe void HandleWaypointErase(WaypointId_t* aId, WaypointId_t* aNewKey = null) {
			WaypointTag_t tag;
			string key = Module1.ToManagedString((NativeString*)((byte*)aId + 28));
			// The new key is applied only when the old one was mapped and removed; without aNewKey
			// the tag just leaves the map.
			if (mTagMap.TryGetValue(key, out tag) && mTagMap.Remove(key) && aNewKey != null) {
				tag.mName = Module1.ToManagedString((NativeString*)((byte*)aNewKey + 28));
				// Renames the tag's own cloned id and registers the tag under the new name, so
				// later lookups by the new key find this same object.
				Module1.SetIdName(tag.Id, tag.mName);
				mTagMap[tag.mName] = tag;
				// Raised directly rather than through OnNameChanged, so nothing is saved back for
				// a rename that came from the database.
				tag.raise_NameChanged(tag, EventArgs.Empty);
			}
		}

		/// <summary>
		/// A visit changes the found status that geocache tags show, so every built one reloads.
		/// </summary>
		public static unsafe void HandleGeocacheNewVisitValue(long* aKey) {
			// Every tag that has built a geocache reloads it, whichever visit changed; tags that
			// have not built one wait until GeoCache is first read.
			foreach (WaypointTag_t tag in mTagMap.Values) {
				if (tag.mHasGeocacheData && tag.mGeoCache != null) tag.mGeoCache.Update(tag.Id);
			}
		}

		/// <summary>
		/// An erased visit is handled like a new visit value: all built geocache tags reload.
		/// </summary>
		public static unsafe void HandleGeocacheVisitErase(GeocacheVisit_t* aVisit) {
			HandleGeocacheNewVisitValue(null);
		}
		#endregion

		/// <summary>
		/// An edit made here is written back to the native waypoint; values being loaded are not.
		/// </summary>
		private unsafe void SaveInternal() {
			// Clearing the flag after a write means the next On method saves only if a fresh edit
			// set it again.
			if (mHasChanged) {
				Module1.SaveWaypointTag(this, Id);
				mHasChanged = false;
			}
		}

		private string GetGeoCacheName() {
			// Reading GeoCache can build the geocache tag as a side effect.
			GeoCacheTag_t geoCache = GeoCache;
			return geoCache != null ? geoCache.Name : string.Empty;
		}

		protected void OnPositionChanged(EventArgs e) {
			SaveInternal();
			raise_PositionChanged(this, e);
		}

		/// <summary>
		/// Photo and video waypoints show a thumbnail of their image, read from the file at the
		/// size asked for; aOut stays empty when there is none.
		/// </summary>
		public void CreateThumbnail(ref IconData aOut, int aMaxSize) {
			// Requires both a photo record and a file that existed at the last load or refresh.
			if (mGeotaggedPhoto != null && mHasImage) {
				Module1.LoadThumbnailWithFallback(ref aOut, new System.IO.FileInfo(mGeotaggedPhoto.FilePath), aMaxSize);
			}
			else {
				// Replaces whatever the caller passed, so an empty IconData signals that there is
				// no thumbnail.
				aOut = new IconData();
			}
		}

		/// <summary>
		/// The thumbnail is read from the photo file each time, so a refresh checks the file again
		/// and tells the views to read it anew.
		/// </summary>
		public void RefreshThumbnail() {
			mHasImage = mGeotaggedPhoto != null && System.IO.File.Exists(mGeotaggedPhoto.FilePath);
			OnThumbnailChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Releases the owned child objects but not mId, which Dispose(bool) frees afterward.
		/// </summary>
		private void ReleaseResources() {
			if (mGeoCache != null) mGeoCache.Dispose();
			if (mGeotaggedPhoto != null) mGeotaggedPhoto.Dispose();
			if (mPosition != null) mPosition.Dispose();
		}

		/// <summary>
		/// The finally block below frees the native id handle even when releasing a child object
		/// throws.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				try {
					ReleaseResources();
				}
				finally {
					((IDisposable)mId).Dispose();
				}
			}
		}

		/// <summary>
		/// Releases everything through Dispose(true) and suppresses finalization of this tag.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		private GeoCacheTag_t mGeoCache;

		private GeotaggedPhoto_t mGeotaggedPhoto;

		private List<string> mLinks;

		private List<string> mUserCategories;

		private string mDescription;

		private string mName;

		/// <summary>
		/// Set by setters outside a load and cleared by SaveInternal once the tag is written.
		/// </summary>
		private bool mHasChanged;

		/// <summary>
		/// Set by UpdateGeocache; gates both lazy creation in the GeoCache getter and the reload in
		/// the visit handlers.
		/// </summary>
		private bool mHasGeocacheData;

		private bool mIsGeotaggedPhoto;

		/// <summary>
		/// True only while Load runs; setters then leave mHasChanged false.
		/// </summary>
		private bool mReceivingUpdate;

		private bool mLinksChanged;

		private bool mUserCategoriesChanged;

		private bool mHasImage;

		private bool mIsVideoWaypoint;

		/// <summary>
		/// Owns the cloned native id; readonly, so a rename changes the id's name through SetIdName
		/// rather than replacing the handle.
		/// </summary>
		private readonly WaypointIdHandle mId;

		private PositionTag_t mPosition;

		private double mAltitude;

		private double mDepth;

		private double mProximity;

		private double mTemperature;

		private Symbol_t mSymbol;

		private string mStreet;

		private string mCity;

		private string mState;

		private string mZip;

		private string mCountry;

		private string mPhone;

		private string mDateCreated;

		private string mDateModified;

		private DisplayModeTag_t mDisplayMode;

		private string mVideoUrl;
	}
}
