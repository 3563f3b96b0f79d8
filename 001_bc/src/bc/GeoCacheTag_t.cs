/*
 * Holds one geocache's details as managed fields, filled by Init either from a native waypoint key
 * or from a code, position, cache data block and time. The static factories create an instance and
 * run Init, and Update reruns Init on an existing instance. Properties mostly expose the stored
 * fields read-only. Name raises NameChanged only on a real change, and the description properties
 * join their entries into plain text, stripping HTML where flagged. Dispose releases the waypoint
 * key handle.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NativeInterop;
using gdb;
using geo;
using App.Core;
using Standard;

namespace bc{
internal partial class GeoCacheTag_t : Named_t, GeoCacheIntf_t, IDisposable
{
	/// <summary>
	/// One description entry: text converted from a native string, plus a flag that tells
	/// ReadDescription whether to strip HTML from it.
	/// </summary>
	public class Description_t{
		
		public string mText;
		public bool mIsHtml;
		
		public unsafe Description_t(NativeString* aText, [MarshalAs(UnmanagedType.U1)] bool aIsHtml){
			this.mText = Module1.ToManagedString(aText);
			this.mIsHtml = aIsHtml;
		}
	}
	
	public virtual event EventHandler DataChanged;
	
	private readonly WaypointIdHandle mWaypointKey;
	
	private string mCode;
	
	private PositionTag_t mPosition;
	
	private string mArchived;
	
	private string mAvailable;
	
	private string mContainer;
	
	private string mCountry;
	
	private string mEncodedHints;
	
	private string mId;
	
	private string mLocation;
	
	private IList<GeoCacheTag_t.Description_t> mLongDescs;
	
	private string mName;
	
	private string mPlacedBy;
	
	private string mPlacedOn;
	
	private IList<GeoCacheTag_t.Description_t> mShortDescs;
	
	private string mState;
	
	private string mType;
	
	private string mFoundStatus;
	
	private float mDifficulty;
	
	private float mTerrain;
	
	private float mAwesomeness;
	
	private float mSize;
	
	private IList<string> mTags;
	
	private IList<GeoCacheLogIntf_t> mLogs;
	
	private bool mIsOpenCache;
	
	/// <summary>
	/// Refills this existing instance from a new waypoint key through the same Init path that
	/// CreateFromWaypointId uses.
	/// </summary>
	public unsafe void Update(WaypointId_t* aWaypointKey)
	{
		Init(aWaypointKey);
	}
	
	public unsafe static GeoCacheTag_t CreateFromWaypointId(WaypointId_t* aWaypointKey)
	{
		GeoCacheTag_t result = new GeoCacheTag_t();
		result.Init(aWaypointKey);
		return result;
	}
	
	public unsafe static GeoCacheTag_t Create(NativeString* aCode, Position_t* aPosition, GeocacheData_t* aGeocacheData, FlaggedBlock* aTime)
	{
		GeoCacheTag_t result = new GeoCacheTag_t();
		result.Init(aCode, aPosition, aGeocacheData, aTime);
		return result;
	}
	
	public virtual string Code{
		get {
			return this.mCode;
		}
	}
	
	public virtual PositionTag_t Position{
		get {
			return this.mPosition;
		}
		// The setter ignores the assigned value, so Position changes only through Init.
		set {
		}
	}
	
	public virtual string Archived{
		get {
			return this.mArchived;
		}
	}
	
	public virtual string Available{
		get {
			return this.mAvailable;
		}
	}
	
	public virtual string Container{
		get {
			return this.mContainer;
		}
	}
	
	public virtual string EncodedHints{
		get {
			return this.mEncodedHints;
		}
	}
	
	public virtual string Id{
		get {
			return this.mId;
		}
	}
	
	public virtual string Location{
		get {
			return this.mLocation;
		}
	}
	
	/// <summary>
	/// The setter compares with != first, so assigning an equal string leaves the field as it is
	/// and raises no NameChanged event.
	/// </summary>
	public override string Name{
		get {
			return this.mName;
		}
		set {
			if (this.mName != value) {
				this.mName = value;
				this.raise_NameChanged(this, EventArgs.Empty);
			}
		}
	}
	
	public virtual string PlacedBy{
		get {
			return this.mPlacedBy;
		}
	}
	
	public virtual string PlacedOn{
		get {
			return this.mPlacedOn;
		}
	}
	
	public virtual float Difficulty{
		get {
			return this.mDifficulty;
		}
	}
	
	public virtual float Terrain{
		get {
			return this.mTerrain;
		}
	}
	
	public virtual float Awesomeness{
		get {
			return this.mAwesomeness;
		}
	}
	
	public virtual float Size{
		get {
			return this.mSize;
		}
	}
	
	public virtual string Type{
		get {
			return this.mType;
		}
	}
	
	public virtual IEnumerable<string> Tags{
		get {
			return this.mTags;
		}
	}
	
	public virtual bool IsOpenCache{
		[return: MarshalAs(UnmanagedType.U1)]
		get {
			return this.mIsOpenCache;
		}
	}
	
	/// <summary>
	/// With no short description list set, this returns an empty string rather than null; otherwise
	/// it returns the joined text from ReadDescription.
	/// </summary>
	public virtual string ShortDescriptionString{
		get {
			IList<GeoCacheTag_t.Description_t> value = this.mShortDescs;
			if (value != null) {
				return this.ReadDescription(value);
			}
			return string.Empty;
		}
	}
	
	public virtual string LongDescriptionString{
		get {
			IList<GeoCacheTag_t.Description_t> value = this.mLongDescs;
			if (value != null) {
				return this.ReadDescription(value);
			}
			return string.Empty;
		}
	}
	
	public virtual IList<GeoCacheLogIntf_t> Logs{
		get {
			return this.mLogs;
		}
	}

	/// <summary>
	/// True only when a log list exists and holds at least one entry, so a null list counts as
	/// having no logs.
	/// </summary>
	public virtual bool HasLogs{
		[return: MarshalAs(UnmanagedType.U1)]
		get {
			sbyte result;
			IList<GeoCacheLogIntf_t> value = this.mLogs;
			if (value != null && value.Count > 0) {
				result = 1;
			} else {
				result = 0;
			}
			return result != 0;
		}
	}
	
	public virtual string FoundStatus{
		get {
			return this.mFoundStatus;
		}
		set {
			this.mFoundStatus = value;
		}
	}
	
	/// <summary>
	/// The handler is copied to a local before the null check, so an unsubscribe between the check
	/// and the call cannot lead to invoking null.
	/// </summary>
	protected virtual void raise_DataChanged(object value0, EventArgs value1)
	{
		EventHandler value = this.DataChanged;
		if (value != null) {
			value(value0, value1);
		}
	}
	
	/// <summary>
	/// Walks the entries in list order, stripping HTML from flagged ones, and appends each text
	/// followed by two newlines. Entries that are empty or whitespace after stripping are skipped.
	/// For example, entries "A" and "  " give "A\n\n", and an empty list gives an empty string.
	/// </summary>
	private string ReadDescription(IEnumerable<GeoCacheTag_t.Description_t> aListOfDescriptions)
	{
		string result = string.Empty;
        string text;
        foreach(Description_t description in aListOfDescriptions){
			text = description.mText;
            if(description.mIsHtml){
                text = Module1.StripHtml(text);
            }
			if (!string.IsNullOrEmpty(text.Trim())) {
				result = result + text + "\n\n";
			}
		}
		return result;
	}
	
	/// <summary>
	/// Releases the managed handle through Dispose(true), then suppresses finalization, since there
	/// is nothing left for a finalizer to do.
	/// </summary>
	public void Dispose()
	{
        Dispose(true);
        GC.SuppressFinalize(this);
	}
	
	public void ResetState()
	{
	}
	
	/// <summary>
	/// Only a call with true, as made from Dispose(), disposes the waypoint key handle. Placing
	/// that call in a finally block after an empty try keeps a thread abort from interrupting the
	/// release.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
	{
        if (A_0) {
            try{}
            finally{
                ((IDisposable)this.mWaypointKey).Dispose();
            }
        }
	}
}
}
