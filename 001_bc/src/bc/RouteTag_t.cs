namespace bc
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	
	partial class RouteTag_t : Named_t, RouteIntf_t, System.IDisposable
	{
		public event EventHandler BoatIdChanged;
		
		protected void raise_BoatIdChanged(object value0, EventArgs value1)
		{
			if (!ReferenceEquals(BoatIdChanged, null))
				BoatIdChanged(value0, value1);
		}
		
		public event EventHandler ColorChanged;
		
		protected void raise_ColorChanged(object value0, EventArgs value1)
		{
			if (!ReferenceEquals(ColorChanged, null))
				ColorChanged(value0, value1);
		}
		
		public event EventHandler LinksChanged;
		
		protected void raise_LinksChanged(object value0, EventArgs value1)
		{
			if (!ReferenceEquals(LinksChanged, null))
				LinksChanged(value0, value1);
		}
		
		public event EventHandler NotesChanged;
		
		protected void raise_NotesChanged(object value0, EventArgs value1)
		{
			if (!ReferenceEquals(NotesChanged, null))
				NotesChanged(value0, value1);
		}
		
		public event EventHandler ProfileIdChanged;
		
		protected void raise_ProfileIdChanged(object value0, EventArgs value1)
		{
			if (!ReferenceEquals(ProfileIdChanged, null))
				ProfileIdChanged(value0, value1);
		}
		
		public event EventHandler TrailChanged;
		
		protected void raise_TrailChanged(object value0, EventArgs value1)
		{
			if (!ReferenceEquals(TrailChanged, null))
				TrailChanged(value0, value1);
		}
		private readonly NativeInterop.NativeRouteIdHandle mId;
		private readonly NativeInterop.BoxHandle mBoundingBox;
		private string mName;
		private string mHeading;
		private string mNotes;
		private bool mHasChanged;
		private bool mReceivingUpdate;
		private bool mArrivalDataIsValid;
		private bool mDepartureDataIsValid;
		private double mLength;
		private int mViaCount;
		private gdb.Color_t mColor;
		private System.TimeSpan mTime;
		private System.Collections.Generic.List<string> mLinks;
		private System.Collections.Generic.List<RouteDirectionItem_t> mDirectionsDisplayList;
		private System.Collections.Generic.List<RouteStopItem_t> mStopsDisplayList;
		private System.Collections.Generic.List<RouteWaypointTag_t> mViaPointTags;
		private System.Collections.Generic.List<TripDataStringPortion_t> mTripDataStringPortionList;
		private readonly NativeInterop.NativeLongPointer mBoatId;
		private int mProfileId;
		private readonly NativeInterop.NativeRouteTrailPointer mTrail;
		private static System.Collections.Generic.Dictionary<string, RouteTag_t> mTagMap;
		
		static RouteTag_t()
		{
			mTagMap = new Dictionary<string, RouteTag_t>();
		}
		
		/// <summary>
		/// The shared tag of the route whose id names it, made and kept in the map on first use.
		/// Null when the selected group's database holds no such route.
		/// </summary>
		public static unsafe RouteTag_t Route(gdb.RouteId_t* aId)
		{
			string key = Module1.ToManagedString((Standard.NativeString*)((byte*)aId + 28));
			RouteTag_t tag;
			if (!mTagMap.TryGetValue(key, out tag))
			{
				gdb.Route_t* route = Module1.FindRoute(Module1.GetSelection().DisplayDatabase(), aId);
				if (route == null) return null;
				tag = new RouteTag_t(aId, route);
				mTagMap[key] = tag;
			}
			return tag;
		}

		public static unsafe RouteTag_t Route(string aKey)
		{
			RouteTag_t tag;
			if (mTagMap.TryGetValue(aKey, out tag)) return tag;
			gdb.RouteId_t* id = Module1.FindRouteId(Module1.GetSelection().DisplayDatabase(), aKey);
			return id == null ? null : Route(id);
		}

		/// <summary>
		/// A route changed in the database: its tag, when one was made, reloads from it.
		/// </summary>
		public static unsafe void HandleRouteUpdate(gdb.RouteId_t* aId, gdb.Route_t* aRoute)
		{
			RouteTag_t tag;
			if (mTagMap.TryGetValue(Module1.ToManagedString((Standard.NativeString*)((byte*)aId + 28)), out tag))
			{
				tag.Load(aId, aRoute);
			}
		}

		/// <summary>
		/// A route left the database: the tag kept under its key leaves the map (its holders keep
		/// it). One that took another key (aNewKey) keeps its tag under that key, as
		/// WaypointTag_t.HandleWaypointErase does.
		/// </summary>
		public static unsafe void HandleRouteErase(gdb.RouteId_t* aId, gdb.RouteId_t* aNewKey = null)
		{
			RouteTag_t tag;
			string key = Module1.ToManagedString((Standard.NativeString*)((byte*)aId + 28));
			if (mTagMap.TryGetValue(key, out tag) && mTagMap.Remove(key) && aNewKey != null)
			{
				tag.mName = Module1.ToManagedString((Standard.NativeString*)((byte*)aNewKey + 28));
				Module1.SetIdName(tag.Id, tag.mName);
				mTagMap[tag.mName] = tag;
				tag.raise_NameChanged(tag, EventArgs.Empty);
			}
		}

		private unsafe RouteTag_t(gdb.RouteId_t* aId, gdb.Route_t* aRoute)
		{
			mId = new NativeInterop.NativeRouteIdHandle(Module1.CloneRouteId(aId));
			mBoundingBox = new NativeInterop.BoxHandle(Module1.InitializeBox((geo.Box_t*)Module1.@new(20u)));
			mBoatId = new NativeInterop.NativeLongPointer();
			mTrail = new NativeInterop.NativeRouteTrailPointer();
			mName = Module1.ToManagedString((Standard.NativeString*)((byte*)aId + 28));
			mHeading = mNotes = string.Empty;
			mLinks = new List<string>();
			Load(aId, aRoute);
		}

		/// <summary>
		/// The native side sets the values through the properties while mReceivingUpdate holds, so
		/// they are not taken for edits to save.
		/// </summary>
		private unsafe void Load(gdb.RouteId_t* aId, gdb.Route_t* aRoute)
		{
			mReceivingUpdate = true;
			try
			{
				// The stops and via points built from the route before are built again from it.
				DestroyRoute();
				Module1.LoadRouteTag(this, aId, aRoute);
			}
			finally
			{
				mReceivingUpdate = false;
			}
		}

		/// <summary>
		/// An edit made here is written back to the native route; values being loaded are not.
		/// </summary>
		private unsafe void SaveInternal()
		{
			if (mHasChanged && !mReceivingUpdate)
			{
				Module1.SaveRouteTag(this, NativeInterop.NativeRouteIdHandle.op_PointerDereference(mId));
				mHasChanged = false;
			}
		}

		public static void Flush()
		{
			// Erase empties the shared tag map for every route, not only this one.
			Cli.Infrastructure.Collections.Erase(mTagMap);
		}
		
		// Methods 
		private void ClearViaPointTags()
		{
			if (!ReferenceEquals(mViaPointTags, null))
			{
				Cli.Infrastructure.Collections.Erase(mViaPointTags);
				mViaPointTags = null;
			}
		}
		
		private void ClearDisplayItems()
		{
			if (!ReferenceEquals(mDirectionsDisplayList, null))
			{
				Cli.Infrastructure.Collections.Erase(mDirectionsDisplayList);
				mDirectionsDisplayList = null;
			}
	
			if (!ReferenceEquals(mStopsDisplayList, null))
			{
				Cli.Infrastructure.Collections.Erase(mStopsDisplayList);
				mStopsDisplayList = null;
			}
		}
		
		/// <summary>
		/// The direction and stop rows of the list views, built from the native route on first use
		/// and dropped by ClearDisplayItems.
		/// </summary>
		private unsafe void CreateDisplayItems()
		{
			if (ReferenceEquals(mDirectionsDisplayList, null) || ReferenceEquals(mStopsDisplayList, null))
			{
				ClearDisplayItems();
				mDirectionsDisplayList = new List<RouteDirectionItem_t>();
				mStopsDisplayList = new List<RouteStopItem_t>();
				Module1.CreateRouteDisplayItems(Id, mDirectionsDisplayList, mStopsDisplayList);
			}
		}

		/// <summary>
		/// One tag per via point of the native route, in route order.
		/// </summary>
		private unsafe void CreateViaPointTags()
		{
			mViaPointTags = new List<RouteWaypointTag_t>();
			Module1.CreateRouteViaPointTags(Id, mViaPointTags);
		}

		/// <summary>
		/// Lets go of what was built from the native route.
		/// </summary>
		private void DestroyRoute()
		{
			ClearDisplayItems();
			ClearViaPointTags();
		}

		/// <summary>
		/// Writes the edited route back and has it calculated again along the map's roads.
		/// </summary>
		public unsafe void SaveAsAutoRoute()
		{
			mHasChanged = true;
			SaveInternal();
			gdb.Route_t* route = Module1.FindRoute(Module1.GetSelection().DisplayDatabase(), Id);
			if (route != null)
			{
				Module1.RecalculateRoute(route);
			}
		}

		public void Suspend()
		{
			mReceivingUpdate = true;
		}
		
		public void Resume()
		{
			mReceivingUpdate = false;
		}
		
		// Properties 
		public virtual string Heading
		{
			get
			{
				return mHeading;
			}
			internal set
			{
				mHeading = value;
			}
		}
		
		public virtual unsafe geo.Box_t* BoundingBox
		{
			get
			{
				return NativeInterop.BoxHandle.op_PointerDereference(mBoundingBox);
			}
		}
		
		public virtual gdb.Color_t Color
		{
			get
			{
				return mColor;
			}
			set
			{
				if (value != mColor)
				{
					mColor = value;
					// While updates are suspended, the value still changes and the event still
					// fires, but the route is not marked as changed.
					mHasChanged = !mReceivingUpdate;
					OnColorChanged(EventArgs.Empty);
				}
			}
		}
		
		public virtual double Length
		{
			get
			{
				return mLength;
			}
			internal set
			{
				mLength = value;
			}
		}
		
		public virtual System.Collections.Generic.List<string> Links
		{
			get
			{
				return mLinks;
			}
			set
			{
				// A list of a different length counts as a change at once; otherwise entries are
				// compared in order, so the same links reordered also count as changed.
				bool changed = value.Count != mLinks.Count;
				int index = 0;
				while (!changed && index < mLinks.Count)
				{
					// Throws if a stored link is null, because Equals is called on the stored
					// entry.
					changed = !mLinks[index].Equals(value[index]);
					index++;
				}

				if (changed)
				{
					mLinks = value;
					mHasChanged = !mReceivingUpdate;
					OnLinksChanged(EventArgs.Empty);
				}
			}
		}
		
		public override string Name
		{
			get
			{
				return mName;
			}
			set
			{
				// Names are compared and stored trimmed, so "A " and "A" are treated as equal and
				// no event fires.
				string trimmedName = value.Trim();
				if (mName.Trim() != trimmedName)
				{
					mName = trimmedName;
					mHasChanged = !mReceivingUpdate;
					OnNameChanged(EventArgs.Empty);
				}
			}
		}
		
		public virtual string Notes
		{
			get
			{
				return mNotes;
			}
			set
			{
				string trimmedNotes = value.Trim();
				// The trimmed text is used only for the comparison; the untrimmed value is what
				// gets stored.
				if (mNotes != trimmedNotes)
				{
					mNotes = value;
					mHasChanged = !mReceivingUpdate;
					OnNotesChanged(EventArgs.Empty);
				}
			}
		}
		
		public virtual int ViaCount
		{
			get
			{
				return mViaCount;
			}
			internal set
			{
				mViaCount = value;
			}
		}
		
		public virtual int DirectionCount
		{
			get
			{
				// Builds the display lists on demand, so reading the count may do work before it
				// returns.
				CreateDisplayItems();
				return mDirectionsDisplayList.Count;
			}
		}
		
		/// <summary>
		/// The display lists are built on demand, as for DirectionCount.
		/// </summary>
		public virtual RouteDirectionIntf_t GetDirectionDisplayItem(int aIndex)
		{
			CreateDisplayItems();
			return mDirectionsDisplayList[aIndex];
		}

		public virtual RouteStopIntf_t GetStopDisplayItem(int aIndex)
		{
			CreateDisplayItems();
			return mStopsDisplayList[aIndex];
		}

		/// <summary>
		/// The native id stays owned by this tag.
		/// </summary>
		public virtual unsafe gdb.RouteId_t* Id
		{
			get
			{
				return mId.Get();
			}
		}

		/// <summary>
		/// The route's turn-by-turn directions as the driving directions list shows them, made by
		/// the routing engine from the calculated route.
		/// </summary>
		public virtual unsafe System.Collections.Generic.IList<RouteLineItem_t> GetTurnDirections()
		{
			return Module1.GetRouteTurnDirections(Id);
		}

		/// <summary>
		/// The name of the route's activity profile.
		/// </summary>
		public virtual string ProfileName
		{
			get
			{
				return Module1.GetActivityProfileName(mProfileId);
			}
		}

		public virtual System.TimeSpan Time
		{
			get
			{
				// Returns a new TimeSpan built from the same tick count.
				return new TimeSpan(mTime.Ticks);
			}
		}
		
		[SpecialName]
		public virtual void get_BoatId(ref NativeInterop.NativeLongPointer aBoatId)
		{
			// Gives the caller its own wrapper over the boat id; the caller must dispose it.
			aBoatId = new NativeInterop.NativeLongPointer(mBoatId);
		}
		
		public virtual NativeInterop.NativeLongPointer BoatId
		{
			set
			{
				try
				{
					// The incoming wrapper is always disposed in the finally block, even if
					// assigning or raising the event throws, so callers must not use it
					// afterwards.
					mBoatId.op_Assign(value);
					OnBoatIdChanged(EventArgs.Empty);
				}
				finally
				{
					if (value != null)
					{
						value.Dispose();
					}
				}
			}
		}
		
		public virtual System.Collections.Generic.List<RouteWaypointTag_t> ViaPoints
		{
			get
			{
				// Via-point tags are built lazily and cleared by ClearViaPointTags, so the list
				// returned may be rebuilt on a later read.
				if (ReferenceEquals(mViaPointTags, null))
				{
					CreateViaPointTags();
				}
	
				return mViaPointTags;
			}
		}
		
		public virtual int ProfileId
		{
			get
			{
				return mProfileId;
			}
			set
			{
				if (mProfileId != value)
				{
					mProfileId = value;
					OnProfileIdChanged(EventArgs.Empty);
				}
			}
		}
		
		[SpecialName]
		public virtual void get_Trail(ref NativeInterop.NativeRouteTrailPointer aTrail)
		{
			aTrail = new NativeInterop.NativeRouteTrailPointer(mTrail);
		}
		
		public virtual NativeInterop.NativeRouteTrailPointer Trail
		{
			set
			{
				try
				{
					// When the trail is unchanged, the early return still runs the finally block
					// and disposes the value.
					if (mTrail.Equals(value))
					{
						return;
					}
					
					mTrail.op_Assign(value);
					OnTrailChanged(EventArgs.Empty);
				}
				finally
				{
					if (value != null)
					{
						value.Dispose();
					}
				}
			}
		}
		
		// Methods 
		protected void OnColorChanged(EventArgs e)
		{
			// Each change is saved before listeners hear of it, so handlers see the state already
			// stored.
			SaveInternal();
			raise_ColorChanged(this, e);
		}
		
		protected void OnLinksChanged(EventArgs e)
		{
			SaveInternal();
			raise_LinksChanged(this, e);
		}
		
		protected void OnNameChanged(EventArgs e)
		{
			SaveInternal();
			raise_NameChanged(this, e);
		}
		
		protected void OnNotesChanged(EventArgs e)
		{
			SaveInternal();
			raise_NotesChanged(this, e);
		}
		
		protected void OnBoatIdChanged(EventArgs e)
		{
			// BoatId, ProfileId and Trail changes mark the route as changed even while updates are
			// suspended.
			mHasChanged = true;
			SaveInternal();
			raise_BoatIdChanged(this, e);
		}
		
		protected void OnProfileIdChanged(EventArgs e)
		{
			mHasChanged = true;
			SaveInternal();
			raise_ProfileIdChanged(this, e);
		}
		
		protected void OnTrailChanged(EventArgs e)
		{
			mHasChanged = true;
			SaveInternal();
			raise_TrailChanged(this, e);
		}
		
		public static void HandleRouteClear()
		{
			Cli.Infrastructure.Collections.Erase(mTagMap);
		}
		
		[HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					DestroyRoute();
				}
				finally
				{
					try
					{
						mTrail.Dispose();
					}
					finally
					{
						try
						{
							mBoatId.Dispose();
						}
						finally
						{
							try
							{
								mBoundingBox.Dispose();
							}
							finally
							{
								mId.Dispose();
							}
						}
					}
				}
			}
		}
		
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
