/*
 * Keeps at most one closable singleton balloon that shows properties for the active user-data
 * item: a waypoint or geocache, a route, a track, a KML overlay or a JNX overlay. The private
 * constructor subscribes the change handlers to the user-data events and to the balloon manager's
 * singleton-removed event. Each handler either re-shows the current balloon when the newly active
 * item is the one already shown, or removes it and builds a new properties control and balloon.
 * mBalloon and the control fields are shared state, and ClearHandles resets them together whether
 * the balloon is removed here or by the manager.
 */
using System;
using System.Windows.Forms;

namespace bc
{
unsafe class UserDataProvider_t: NativeInterop.Singleton_t<UserDataProvider_t>, IDisposable
{
	/// <summary>
	/// After any handler runs, at most one of these control fields is non-null, because
	/// ClearHandles nulls all of them before one is assigned.
	/// </summary>
	SimpleGeoCacheProperties_t mGeoCacheControl;
	SimpleWaypointProperties_t mWaypointControl;
	SimpleRouteProperties_t    mRouteControl;
	SimpleTrackProperties_t    mTrackControl;
	SimpleKmlOverlayProperties_t mOverlayControl;
	SimpleJnxOverlayProperties_t mJnxControl;

	/// <summary>
	/// The balloon hosting whichever control is set. It is null when no balloon is shown.
	/// </summary>
	BalloonPopupIntf_t mBalloon;
        
	/// <summary>
	/// Handles only the first active kind in this order: waypoint, route, track, KML overlay, JNX
	/// overlay. If none is active, nothing happens and any existing balloon is left alone.
	/// </summary>
	public void ShowPopup()
	{
		if (Module1.GetUserData().ActiveWaypointIsKnown())
			ActiveWaypointChanged();
		else
			if (Module1.GetUserData().ActiveRouteIsKnown())
				ActiveRouteChanged();
		else
			if (Module1.GetUserData().ActiveTrackIsKnown())
				ActiveTrackChanged();
		else
			if (Module1.GetUserData().ActiveKmlOverlayDataIsKnown())
				ActiveKmlOverlayChanged();
		else
			if (Module1.GetUserData().ActiveJnxOverlayDataIsKnown())
				ActiveJnxOverlayChanged();
	}

	public bool Hidden
	{
		get
		{
			// Reports hidden when there is no balloon at all, not only when the balloon says so.
			return mBalloon == null || mBalloon.Hidden;
		}
	}
	
	private UserDataProvider_t()
	{
		mGeoCacheControl = null;
		mWaypointControl = null;
		mRouteControl = null;
		mTrackControl = null;
		mOverlayControl = null;
		//Subscribe...
		Module1.GetUserData().Events().ActiveRouteChanged += new ActiveDataEventHandler_t(ActiveRouteChanged);
		Module1.GetUserData().Events().ActiveTrackChanged += new ActiveDataEventHandler_t(ActiveTrackChanged);
		Module1.GetUserData().Events().ActiveWaypointChanged += new ActiveDataEventHandler_t(ActiveWaypointChanged);
		Module1.GetUserData().Events().ActiveKmlOverlayDataChanged += new ActiveDataEventHandler_t(ActiveKmlOverlayChanged);
		Module1.GetUserData().Events().ActiveJnxOverlayDataChanged += new ActiveDataEventHandler_t(ActiveJnxOverlayChanged);
		Module1.GetBalloonManager().SingletonBalloonRemoved += new BalloonsChangedHandler_t(HandleSingletonBalloonRemoved);
	}

	void ActiveRouteChanged()
	{
		// The Detach_t scope gets the manager, the event name and this handler, and is disposed on
		// every exit path, including the early return after re-showing.
		using (new NativeInterop.Detach_t(Module1.GetBalloonManager(), "SingletonBalloonRemoved", new BalloonsChangedHandler_t(HandleSingletonBalloonRemoved)))
		{
			if (Module1.GetUserData().ActiveRouteIsKnown())
			{
				// Reuse needs three things: the control still has a balloon registered with the
				// manager, and it still holds a route. Otherwise the code falls through and
				// rebuilds.
				if (mRouteControl != null && 
					Module1.GetBalloonManager().FindBalloon(mRouteControl) != null && 
					mRouteControl.Route != null)
				{
					// if this is the same route we already have a balloon for
					// we can just pop it up
					unsafe
					{
						gdb.RouteId_t* activeId = Module1.GetUserData().ActiveRouteId();
						// Compares the native strings at byte offset 28 in the stored route id and
						// in the active id. If they are equal, this is the same route, so the
						// existing popup is shown and the control is kept.
						if (Module1.AreStringsEqual((Standard.NativeString*)((byte*)mRouteControl.Route.Id + 28),
													(Standard.NativeString*)((byte*)activeId + 28)))
						{
							mBalloon.ShowPopup();
							return;
						}
					}
				}
				
				// Removes the previous balloon, whatever kind it was, and clears every field
				// before the new route control is built.
				RemoveExistingBalloon();

				RouteTag_t route = RouteTag_t.Route(Module1.GetUserData().ActiveRouteId());
				mRouteControl = new SimpleRouteProperties_t(route);
				// Adds the balloon with singleton priority, then sets ClientOwner and Closable
				// before the popup is shown.
				mBalloon = Module1.GetBalloonManager().AddControl(mRouteControl, mRouteControl.Position, BalloonPopupIntf_t.BalloonPriority_t.eSingleton);
				mBalloon.ClientOwner = true;
				mBalloon.Closable = true;
				mBalloon.ShowPopup();
			}
			else
			{
				RemoveExistingBalloon();
			}
		}
	}
        
	void ActiveTrackChanged()
	{
		// Follows the same reuse, rebuild or remove flow as ActiveRouteChanged, keyed on the
		// active track id.
		using (new NativeInterop.Detach_t(Module1.GetBalloonManager(), "SingletonBalloonRemoved", new BalloonsChangedHandler_t(HandleSingletonBalloonRemoved)))
		{
			if (Module1.GetUserData().ActiveTrackIsKnown())
			{
				if (mTrackControl != null && 
					Module1.GetBalloonManager().FindBalloon(mTrackControl) != null && 
					mTrackControl.Track != null)
				{
					// if this is the same track we already have a balloon for
					// we can just pop it up
					unsafe
					{
						gdb.TrackId_t* activeId = Module1.GetUserData().ActiveTrackId();
						if (Module1.AreStringsEqual((Standard.NativeString*)((byte*)mTrackControl.Track.Id + 28),
													(Standard.NativeString*)((byte*)activeId + 28)))
						{
							mBalloon.ShowPopup();
							return;
						}
					}
				}
				
				RemoveExistingBalloon();

				TrackTag_t track = TrackTag_t.Track(Module1.GetUserData().ActiveTrackId());
				mTrackControl = new SimpleTrackProperties_t(track);
				mBalloon = Module1.GetBalloonManager().AddControl(mTrackControl, mTrackControl.Position, BalloonPopupIntf_t.BalloonPriority_t.eSingleton);
				mBalloon.ClientOwner = true;
				mBalloon.Closable = true;
				mBalloon.ShowPopup();
			}
			else
			{
				RemoveExistingBalloon();
			}
		}
	}

	void ActiveWaypointChanged()
	{
		using (new NativeInterop.Detach_t(Module1.GetBalloonManager(), "SingletonBalloonRemoved", new BalloonsChangedHandler_t(HandleSingletonBalloonRemoved)))
		{
			if (Module1.GetUserData().ActiveWaypointIsKnown())
			{
				// The tag is built before the reuse check, unlike in the route and track handlers,
				// because HasGeocacheData decides which control type applies.
				WaypointTag_t waypoint = WaypointTag_t.Waypoint(Module1.GetUserData().ActiveWaypointId());
				// Each kind has its own reuse check. If the active waypoint changes between
				// geocache and plain, the matching field is null after the last ClearHandles, so
				// the balloon is rebuilt.
				if (waypoint.HasGeocacheData)
				{
					if (mGeoCacheControl != null && 
						Module1.GetBalloonManager().FindBalloon(mGeoCacheControl) != null &&
						mGeoCacheControl.Waypoint != null)
					{
						// if this is the same waypoint we already have a balloon for
						// we can just pop it up
						unsafe
						{
							gdb.WaypointId_t* activeId = Module1.GetUserData().ActiveWaypointId();
							if (Module1.AreStringsEqual((Standard.NativeString*)((byte*)mGeoCacheControl.Waypoint.Id + 28), 
														(Standard.NativeString*)((byte*)activeId + 28)))
							{
								mBalloon.ShowPopup();
								return;
							}
						}
					}

					RemoveExistingBalloon();

					mGeoCacheControl = new SimpleGeoCacheProperties_t(waypoint);
					// The position comes from the waypoint tag rather than from the new control.
					mBalloon = Module1.GetBalloonManager().AddControl(mGeoCacheControl, waypoint.Position, BalloonPopupIntf_t.BalloonPriority_t.eSingleton);	
					mBalloon.ClientOwner = true;
					mBalloon.Closable = true;
					mBalloon.ShowPopup();
				}
				else
				{
					if (mWaypointControl != null && 
						Module1.GetBalloonManager().FindBalloon(mWaypointControl) != null &&
						mWaypointControl.Waypoint != null)
					{
						// if this is the same waypoint we already have a balloon for
						// we can just pop it up
						unsafe
						{
							gdb.WaypointId_t* activeId = Module1.GetUserData().ActiveWaypointId();
							if (Module1.AreStringsEqual((Standard.NativeString*)((byte*)mWaypointControl.Waypoint.Id + 28), 
														(Standard.NativeString*)((byte*)activeId + 28)))
							{
								mBalloon.ShowPopup();
								return;
							}
						}
					}

					RemoveExistingBalloon();

					mWaypointControl = new SimpleWaypointProperties_t(waypoint);
					mBalloon = Module1.GetBalloonManager().AddControl(mWaypointControl, waypoint.Position, BalloonPopupIntf_t.BalloonPriority_t.eSingleton);
					mBalloon.ClientOwner = true;
					mBalloon.Closable = true;
					mBalloon.ShowPopup();
				}
			}
			else
			{
				RemoveExistingBalloon();
			}
		}
	}
        
	void ActiveKmlOverlayChanged()
	{
		using (new NativeInterop.Detach_t(Module1.GetBalloonManager(), "SingletonBalloonRemoved", new BalloonsChangedHandler_t(HandleSingletonBalloonRemoved)))
		{
			if (Module1.GetUserData().ActiveKmlOverlayDataIsKnown())
			{
				if (mOverlayControl != null &&
					Module1.GetBalloonManager().FindBalloon(mOverlayControl) != null &&
					mOverlayControl.Overlay != null)
				{
					unsafe
					{
						// Overlay ids are compared whole with AreKmlOverlayDataIdsEqual, not
						// through the string at offset 28.
						if (Module1.AreKmlOverlayDataIdsEqual(mOverlayControl.Overlay.Id,
															  Module1.GetUserData().ActiveKmlOverlayDataId()))
						{
							mBalloon.ShowPopup();
							return;
						}
					}
				}

				RemoveExistingBalloon();
				
				KmlOverlayTag_t overlay = KmlOverlayTag_t.Overlay(Module1.GetUserData().ActiveKmlOverlayDataId());
				mOverlayControl = new SimpleKmlOverlayProperties_t(overlay);
				mBalloon = Module1.GetBalloonManager().AddControl(mOverlayControl, mOverlayControl.Position, BalloonPopupIntf_t.BalloonPriority_t.eSingleton);
				mBalloon.ClientOwner = true;
				mBalloon.Closable = true;
				mBalloon.ShowPopup();
			}
			else
			{
				RemoveExistingBalloon();
			}
		}
	}

	void ActiveJnxOverlayChanged()
	{
		// Same flow as the KML handler, using the JNX id comparison and the mJnxControl field.
		using (new NativeInterop.Detach_t(Module1.GetBalloonManager(), "SingletonBalloonRemoved", new BalloonsChangedHandler_t(HandleSingletonBalloonRemoved)))
		{
			if (Module1.GetUserData().ActiveJnxOverlayDataIsKnown())
			{
				if (mJnxControl != null &&
					Module1.GetBalloonManager().FindBalloon(mJnxControl) != null &&
					mJnxControl.JnxOverlay != null)
				{
					unsafe
					{
						if (Module1.AreJnxOverlayDataIdsEqual(mJnxControl.JnxOverlay.Id,
															  Module1.GetUserData().ActiveJnxOverlayDataId()))
						{
							mBalloon.ShowPopup();
							return;
						}
					}
				}

				RemoveExistingBalloon();
				
				JnxOverlayTag_t overlay = JnxOverlayTag_t.Overlay(Module1.GetUserData().ActiveJnxOverlayDataId());
				mJnxControl = new SimpleJnxOverlayProperties_t(overlay);
				mBalloon = Module1.GetBalloonManager().AddControl(mJnxControl, mJnxControl.Position, BalloonPopupIntf_t.BalloonPriority_t.eSingleton);
				mBalloon.ClientOwner = true;
				mBalloon.Closable = true;
				mBalloon.ShowPopup();
			}
			else
			{
				RemoveExistingBalloon();
			}
		}
	}

	private void RemoveExistingBalloon()
	{
		// Asks the manager to remove the balloon, then clears all handles, including the one that
		// was just removed.
		Module1.GetBalloonManager().RemoveBalloon(mBalloon);
		ClearHandles();
	}

	/// <summary>
	/// Nulls the balloon and all six control fields so no later reuse check can match a stale
	/// control.
	/// </summary>
	private void ClearHandles()
	{
		mBalloon = null;
		mGeoCacheControl = null;
		mWaypointControl = null;
		mRouteControl = null;
		mTrackControl = null;
		mOverlayControl = null;
		mJnxControl = null;
	}

	/// <summary>
	/// Runs when the manager removes the singleton balloon outside these handlers. Clearing here
	/// makes Hidden report true and forces the next change to rebuild.
	/// </summary>
	private void HandleSingletonBalloonRemoved()
	{
		ClearHandles();
	}

	protected virtual void Dispose(bool disposing)
	{
	}

	public void Dispose()
	{
		// Calls the empty Dispose(bool) with true and suppresses finalization. The event
		// subscriptions made in the constructor are left in place.
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
}
