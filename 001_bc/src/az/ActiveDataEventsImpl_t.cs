/*
 * Bridges change notifications about active data to .NET events: the constructor builds a native
 * observer bound to this instance and to the given gdb.ActiveData_t pointer. Each public On*
 * method forwards to one protected raise_* method, which invokes the subscribers of one event.
 * There are twenty-eight events: a general ActiveDataChanged, plus before-change, changed,
 * changed-key, updated and deleted notifications for the active route, track, waypoint, Kml
 * overlay and Jnx overlay, with sub-selection events for route and track only. Subscribing and
 * unsubscribing lock on the instance, while raising takes no lock and works on a snapshot of the
 * delegate field. Disposing releases the observer held in mObserver and leaves the event
 * subscriptions in place.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using bc;
using clr;

namespace bv;

/// <summary>
/// The events are virtual, so a subclass can override their accessors. The raise_* methods are
/// protected virtual, so a subclass can change how each notification reaches subscribers. The
/// public On* entry points are not virtual and stay fixed.
/// </summary>
internal class ActiveDataEventsImpl_t : ActiveDataEvents_t, IDisposable
{
	/// <summary>
	/// Each field holds the combined invocation list of one event, or null while that event has no
	/// subscribers. The fields are written only inside the synchronized add and remove accessors
	/// and are read without a lock by the raise_* methods.
	/// </summary>
	private ActiveDataEventHandler_t activeDataChanged;

	/// <summary>
	/// Route group: before-change, changed, changed-key, updated, deleted and sub-selection fields.
	/// The track group below has the same six kinds.
	/// </summary>
	private ActiveDataEventHandler_t beforeActiveRouteChange;

	private ActiveDataEventHandler_t activeRouteChanged;

	private ActiveDataEventHandler_t activeRouteChangedKey;

	private ActiveDataEventHandler_t activeRouteUpdated;

	private ActiveDataEventHandler_t activeRouteDeleted;

	private ActiveDataEventHandler_t activeRouteSubSelectionChanged;

	private ActiveDataEventHandler_t beforeActiveTrackChange;

	private ActiveDataEventHandler_t activeTrackChanged;

	private ActiveDataEventHandler_t activeTrackChangedKey;

	private ActiveDataEventHandler_t activeTrackUpdated;

	private ActiveDataEventHandler_t activeTrackDeleted;

	private ActiveDataEventHandler_t activeTrackSubSelectionChanged;

	/// <summary>
	/// Waypoint group has five fields and no sub-selection counterpart, so waypoints have neither a
	/// sub-selection event nor an On* method for one.
	/// </summary>
	private ActiveDataEventHandler_t beforeActiveWaypointChange;

	private ActiveDataEventHandler_t activeWaypointChanged;

	private ActiveDataEventHandler_t activeWaypointChangedKey;

	private ActiveDataEventHandler_t activeWaypointUpdated;

	private ActiveDataEventHandler_t activeWaypointDeleted;

	/// <summary>
	/// The Kml overlay and Jnx overlay groups each have the same five kinds as the waypoint group.
	/// </summary>
	private ActiveDataEventHandler_t beforeActiveKmlOverlayDataChange;

	private ActiveDataEventHandler_t activeKmlOverlayDataChanged;

	private ActiveDataEventHandler_t activeKmlOverlayDataChangedKey;

	private ActiveDataEventHandler_t activeKmlOverlayDataUpdated;

	private ActiveDataEventHandler_t activeKmlOverlayDataDeleted;

	private ActiveDataEventHandler_t beforeActiveJnxOverlayDataChange;

	private ActiveDataEventHandler_t activeJnxOverlayDataChanged;

	private ActiveDataEventHandler_t activeJnxOverlayDataChangedKey;

	private ActiveDataEventHandler_t activeJnxOverlayDataUpdated;

	private ActiveDataEventHandler_t activeJnxOverlayDataDeleted;

	/// <summary>
	/// The native observer of the active data, which calls the On* methods; Dispose frees it.
	/// </summary>
	private readonly apa mObserver;

	/// <summary>
	/// aActiveData is passed straight to the native factory together with this instance. The
	/// constructor does no check of its own on the pointer, including for null.
	/// </summary>
	public unsafe ActiveDataEventsImpl_t(gdb.ActiveData_t* aActiveData)
	{
		// The holder is created first so that the pointer returned by the factory can be handed to
		// it in the next step.
		mObserver = new apa();
		// Passing this gives the native observer a reference back to this instance before the
		// constructor has returned. If it calls back that early, every event field is still null,
		// so the raise_* methods do nothing. The returned pointer is cast to byte* because that is
		// the type Reset takes.
		mObserver.Reset((byte*)Module1.ConstructActiveDataObserver(this, aActiveData));
	}

	/// <summary>
	/// Every event follows the same pattern as this one: explicit add and remove accessors over a
	/// private delegate field, plus a protected raise_* method. Each copy is written out
	/// separately, so a change to the pattern here does not reach the other twenty-seven.
	/// </summary>
	public virtual event ActiveDataEventHandler_t ActiveDataChanged
	{
		// MethodImplOptions.Synchronized locks on the instance for the whole accessor, so two
		// concurrent subscribers cannot lose each other's update in the read-combine-write
		// sequence. The same lock guards the add and remove of all 28 events, so they also
		// serialize against each other, and against any outside code that locks on this object.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			// Delegate.Combine builds a new delegate and leaves the old one untouched. With a null
			// field it returns value itself, and with a null value it returns the field unchanged.
			// Subscribing the same handler twice puts it in the list twice, so it then runs twice
			// per raise.
			activeDataChanged = (ActiveDataEventHandler_t)Delegate.Combine(activeDataChanged, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			// Delegate.Remove takes out the last occurrence of value's invocation list. Example:
			// after adding h, h and g, removing h leaves h, g. If value was never added, the field
			// keeps its list. Removing the final handler sets the field to null, which the raise_*
			// method treats as having no subscribers.
			activeDataChanged = (ActiveDataEventHandler_t)Delegate.Remove(activeDataChanged, value);
		}
	}

	/// <summary>
	/// Not synchronized, so it can run while another thread is subscribing or unsubscribing; the
	/// local copy below keeps that from causing a failure.
	/// </summary>
	[SpecialName]
	protected virtual void raise_ActiveDataChanged()
	{
		// Copying the field into a local means the null check and the call see the same delegate.
		// If another thread removes the last handler in between, the field becomes null, but the
		// local still holds the earlier list. That list is invoked, and no NullReferenceException
		// occurs.
		ActiveDataEventHandler_t handler = activeDataChanged;
		if (handler != null)
		{
			// Handlers run synchronously on the calling thread in the order they were added. If
			// one throws, the remaining handlers are skipped and the exception propagates out
			// through the On* method to its caller.
			handler();
		}
	}

	/// <summary>
	/// Raised only when OnBeforeActiveRouteChange is called. This class does not order that call
	/// relative to OnActiveRouteChanged; any before-then-after sequence comes from whoever calls
	/// the On* methods.
	/// </summary>
	public virtual event ActiveDataEventHandler_t BeforeActiveRouteChange
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			beforeActiveRouteChange = (ActiveDataEventHandler_t)Delegate.Combine(beforeActiveRouteChange, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			beforeActiveRouteChange = (ActiveDataEventHandler_t)Delegate.Remove(beforeActiveRouteChange, value);
		}
	}

	[SpecialName]
	protected virtual void raise_BeforeActiveRouteChange()
	{
		ActiveDataEventHandler_t handler = beforeActiveRouteChange;
		if (handler != null)
		{
			handler();
		}
	}

	public virtual event ActiveDataEventHandler_t ActiveRouteChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			activeRouteChanged = (ActiveDataEventHandler_t)Delegate.Combine(activeRouteChanged, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			activeRouteChanged = (ActiveDataEventHandler_t)Delegate.Remove(activeRouteChanged, value);
		}
	}

	[SpecialName]
	protected virtual void raise_ActiveRouteChanged()
	{
		ActiveDataEventHandler_t handler = activeRouteChanged;
		if (handler != null)
		{
			handler();
		}
	}

	/// <summary>
	/// Has its own field and invocation list, separate from ActiveRouteChanged. Subscribing to one
	/// does not deliver the other, and no single On* call raises both.
	/// </summary>
	public virtual event ActiveDataEventHandler_t ActiveRouteChangedKey
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			activeRouteChangedKey = (ActiveDataEventHandler_t)Delegate.Combine(activeRouteChangedKey, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			activeRouteChangedKey = (ActiveDataEventHandler_t)Delegate.Remove(activeRouteChangedKey, value);
		}
	}

	[SpecialName]
	protected virtual void raise_ActiveRouteChangedKey()
	{
		ActiveDataEventHandler_t handler = activeRouteChangedKey;
		if (handler != null)
		{
			handler();
		}
	}

	public virtual event ActiveDataEventHandler_t ActiveRouteUpdated
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			activeRouteUpdated = (ActiveDataEventHandler_t)Delegate.Combine(activeRouteUpdated, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			activeRouteUpdated = (ActiveDataEventHandler_t)Delegate.Remove(activeRouteUpdated, value);
		}
	}

	[SpecialName]
	protected virtual void raise_ActiveRouteUpdated()
	{
		ActiveDataEventHandler_t handler = activeRouteUpdated;
		if (handler != null)
		{
			handler();
		}
	}

	/// <summary>
	/// A subscriber to ActiveRouteDeleted that does not also subscribe to ActiveRouteChanged gets
	/// only the deletion notification; the groups share no handlers.
	/// </summary>
	public virtual event ActiveDataEventHandler_t ActiveRouteDeleted
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			activeRouteDeleted = (ActiveDataEventHandler_t)Delegate.Combine(activeRouteDeleted, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			activeRouteDeleted = (ActiveDataEventHandler_t)Delegate.Remove(activeRouteDeleted, value);
		}
	}

	[SpecialName]
	protected virtual void raise_ActiveRouteDeleted()
	{
		ActiveDataEventHandler_t handler = activeRouteDeleted;
		if (handler != null)
		{
			handler();
		}
	}

	/// <summary>
	/// Route and track are the only groups with a sub-selection event.
	/// </summary>
	public virtual event ActiveDataEventHandler_t ActiveRouteSubSelectionChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			activeRouteSubSelectionChanged = (ActiveDataEventHandler_t)Delegate.Combine(activeRouteSubSelectionChanged, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			activeRouteSubSelectionChanged = (ActiveDataEventHandler_t)Delegate.Remove(activeRouteSubSelectionChanged, value);
		}
	}

	[SpecialName]
	protected virtual void raise_ActiveRouteSubSelectionChanged()
	{
		ActiveDataEventHandler_t handler = activeRouteSubSelectionChanged;
		if (handler != null)
		{
			handler();
		}
	}

	/// <summary>
	/// The track events mirror the route events one for one, each with its own field, accessors and
	/// raise_* method.
	/// </summary>
	public virtual event ActiveDataEventHandler_t BeforeActiveTrackChange
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			beforeActiveTrackChange = (ActiveDataEventHandler_t)Delegate.Combine(beforeActiveTrackChange, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			beforeActiveTrackChange = (ActiveDataEventHandler_t)Delegate.Remove(beforeActiveTrackChange, value);
		}
	}

	[SpecialName]
	protected virtual void raise_BeforeActiveTrackChange()
	{
		ActiveDataEventHandler_t handler = beforeActiveTrackChange;
		if (handler != null)
		{
			handler();
		}
	}

	public virtual event ActiveDataEventHandler_t ActiveTrackChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			activeTrackChanged = (ActiveDataEventHandler_t)Delegate.Combine(activeTrackChanged, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			activeTrackChanged = (ActiveDataEventHandler_t)Delegate.Remove(activeTrackChanged, value);
		}
	}

	[SpecialName]
	protected virtual void raise_ActiveTrackChanged()
	{
		ActiveDataEventHandler_t handler = activeTrackChanged;
		if (handler != null)
		{
			handler();
		}
	}

	public virtual event ActiveDataEventHandler_t ActiveTrackChangedKey
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			activeTrackChangedKey = (ActiveDataEventHandler_t)Delegate.Combine(activeTrackChangedKey, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			activeTrackChangedKey = (ActiveDataEventHandler_t)Delegate.Remove(activeTrackChangedKey, value);
		}
	}

	[SpecialName]
	protected virtual void raise_ActiveTrackChangedKey()
	{
		ActiveDataEventHandler_t handler = activeTrackChangedKey;
		if (handler != null)
		{
			handler();
		}
	}

	public virtual event ActiveDataEventHandler_t ActiveTrackUpdated
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			activeTrackUpdated = (ActiveDataEventHandler_t)Delegate.Combine(activeTrackUpdated, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			activeTrackUpdated = (ActiveDataEventHandler_t)Delegate.Remove(activeTrackUpdated, value);
		}
	}

	[SpecialName]
	protected virtual void raise_ActiveTrackUpdated()
	{
		ActiveDataEventHandler_t handler = activeTrackUpdated;
		if (handler != null)
		{
			handler();
		}
	}

	public virtual event ActiveDataEventHandler_t ActiveTrackDeleted
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			activeTrackDeleted = (ActiveDataEventHandler_t)Delegate.Combine(activeTrackDeleted, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			activeTrackDeleted = (ActiveDataEventHandler_t)Delegate.Remove(activeTrackDeleted, value);
		}
	}

	[SpecialName]
	protected virtual void raise_ActiveTrackDeleted()
	{
		ActiveDataEventHandler_t handler = activeTrackDeleted;
		if (handler != null)
		{
			handler();
		}
	}

	public virtual event ActiveDataEventHandler_t ActiveTrackSubSelectionChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			activeTrackSubSelectionChanged = (ActiveDataEventHandler_t)Delegate.Combine(activeTrackSubSelectionChanged, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			activeTrackSubSelectionChanged = (ActiveDataEventHandler_t)Delegate.Remove(activeTrackSubSelectionChanged, value);
		}
	}

	[SpecialName]
	protected virtual void raise_ActiveTrackSubSelectionChanged()
	{
		ActiveDataEventHandler_t handler = activeTrackSubSelectionChanged;
		if (handler != null)
		{
			handler();
		}
	}

	/// <summary>
	/// The waypoint events start here: five kinds, with no sub-selection event.
	/// </summary>
	public virtual event ActiveDataEventHandler_t BeforeActiveWaypointChange
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			beforeActiveWaypointChange = (ActiveDataEventHandler_t)Delegate.Combine(beforeActiveWaypointChange, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			beforeActiveWaypointChange = (ActiveDataEventHandler_t)Delegate.Remove(beforeActiveWaypointChange, value);
		}
	}

	[SpecialName]
	protected virtual void raise_BeforeActiveWaypointChange()
	{
		ActiveDataEventHandler_t handler = beforeActiveWaypointChange;
		if (handler != null)
		{
			handler();
		}
	}

	public virtual event ActiveDataEventHandler_t ActiveWaypointChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			activeWaypointChanged = (ActiveDataEventHandler_t)Delegate.Combine(activeWaypointChanged, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			activeWaypointChanged = (ActiveDataEventHandler_t)Delegate.Remove(activeWaypointChanged, value);
		}
	}

	[SpecialName]
	protected virtual void raise_ActiveWaypointChanged()
	{
		ActiveDataEventHandler_t handler = activeWaypointChanged;
		if (handler != null)
		{
			handler();
		}
	}

	public virtual event ActiveDataEventHandler_t ActiveWaypointChangedKey
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			activeWaypointChangedKey = (ActiveDataEventHandler_t)Delegate.Combine(activeWaypointChangedKey, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			activeWaypointChangedKey = (ActiveDataEventHandler_t)Delegate.Remove(activeWaypointChangedKey, value);
		}
	}

	[SpecialName]
	protected virtual void raise_ActiveWaypointChangedKey()
	{
		ActiveDataEventHandler_t handler = activeWaypointChangedKey;
		if (handler != null)
		{
			handler();
		}
	}

	public virtual event ActiveDataEventHandler_t ActiveWaypointUpdated
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			activeWaypointUpdated = (ActiveDataEventHandler_t)Delegate.Combine(activeWaypointUpdated, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			activeWaypointUpdated = (ActiveDataEventHandler_t)Delegate.Remove(activeWaypointUpdated, value);
		}
	}

	[SpecialName]
	protected virtual void raise_ActiveWaypointUpdated()
	{
		ActiveDataEventHandler_t handler = activeWaypointUpdated;
		if (handler != null)
		{
			handler();
		}
	}

	public virtual event ActiveDataEventHandler_t ActiveWaypointDeleted
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			activeWaypointDeleted = (ActiveDataEventHandler_t)Delegate.Combine(activeWaypointDeleted, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			activeWaypointDeleted = (ActiveDataEventHandler_t)Delegate.Remove(activeWaypointDeleted, value);
		}
	}

	[SpecialName]
	protected virtual void raise_ActiveWaypointDeleted()
	{
		ActiveDataEventHandler_t handler = activeWaypointDeleted;
		if (handler != null)
		{
			handler();
		}
	}

	/// <summary>
	/// Kml overlay events: the same five kinds as the waypoint group, backed by their own fields.
	/// </summary>
	public virtual event ActiveDataEventHandler_t BeforeActiveKmlOverlayDataChange
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			beforeActiveKmlOverlayDataChange = (ActiveDataEventHandler_t)Delegate.Combine(beforeActiveKmlOverlayDataChange, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			beforeActiveKmlOverlayDataChange = (ActiveDataEventHandler_t)Delegate.Remove(beforeActiveKmlOverlayDataChange, value);
		}
	}

	[SpecialName]
	protected virtual void raise_BeforeActiveKmlOverlayDataChange()
	{
		ActiveDataEventHandler_t handler = beforeActiveKmlOverlayDataChange;
		if (handler != null)
		{
			handler();
		}
	}

	public virtual event ActiveDataEventHandler_t ActiveKmlOverlayDataChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			activeKmlOverlayDataChanged = (ActiveDataEventHandler_t)Delegate.Combine(activeKmlOverlayDataChanged, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			activeKmlOverlayDataChanged = (ActiveDataEventHandler_t)Delegate.Remove(activeKmlOverlayDataChanged, value);
		}
	}

	[SpecialName]
	protected virtual void raise_ActiveKmlOverlayDataChanged()
	{
		ActiveDataEventHandler_t handler = activeKmlOverlayDataChanged;
		if (handler != null)
		{
			handler();
		}
	}

	public virtual event ActiveDataEventHandler_t ActiveKmlOverlayDataChangedKey
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			activeKmlOverlayDataChangedKey = (ActiveDataEventHandler_t)Delegate.Combine(activeKmlOverlayDataChangedKey, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			activeKmlOverlayDataChangedKey = (ActiveDataEventHandler_t)Delegate.Remove(activeKmlOverlayDataChangedKey, value);
		}
	}

	[SpecialName]
	protected virtual void raise_ActiveKmlOverlayDataChangedKey()
	{
		ActiveDataEventHandler_t handler = activeKmlOverlayDataChangedKey;
		if (handler != null)
		{
			handler();
		}
	}

	public virtual event ActiveDataEventHandler_t ActiveKmlOverlayDataUpdated
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			activeKmlOverlayDataUpdated = (ActiveDataEventHandler_t)Delegate.Combine(activeKmlOverlayDataUpdated, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			activeKmlOverlayDataUpdated = (ActiveDataEventHandler_t)Delegate.Remove(activeKmlOverlayDataUpdated, value);
		}
	}

	[SpecialName]
	protected virtual void raise_ActiveKmlOverlayDataUpdated()
	{
		ActiveDataEventHandler_t handler = activeKmlOverlayDataUpdated;
		if (handler != null)
		{
			handler();
		}
	}

	public virtual event ActiveDataEventHandler_t ActiveKmlOverlayDataDeleted
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			activeKmlOverlayDataDeleted = (ActiveDataEventHandler_t)Delegate.Combine(activeKmlOverlayDataDeleted, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			activeKmlOverlayDataDeleted = (ActiveDataEventHandler_t)Delegate.Remove(activeKmlOverlayDataDeleted, value);
		}
	}

	[SpecialName]
	protected virtual void raise_ActiveKmlOverlayDataDeleted()
	{
		ActiveDataEventHandler_t handler = activeKmlOverlayDataDeleted;
		if (handler != null)
		{
			handler();
		}
	}

	/// <summary>
	/// Jnx overlay events: the same five kinds as the Kml overlay group, each independent of its
	/// Kml counterpart.
	/// </summary>
	public virtual event ActiveDataEventHandler_t BeforeActiveJnxOverlayDataChange
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			beforeActiveJnxOverlayDataChange = (ActiveDataEventHandler_t)Delegate.Combine(beforeActiveJnxOverlayDataChange, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			beforeActiveJnxOverlayDataChange = (ActiveDataEventHandler_t)Delegate.Remove(beforeActiveJnxOverlayDataChange, value);
		}
	}

	[SpecialName]
	protected virtual void raise_BeforeActiveJnxOverlayDataChange()
	{
		ActiveDataEventHandler_t handler = beforeActiveJnxOverlayDataChange;
		if (handler != null)
		{
			handler();
		}
	}

	public virtual event ActiveDataEventHandler_t ActiveJnxOverlayDataChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			activeJnxOverlayDataChanged = (ActiveDataEventHandler_t)Delegate.Combine(activeJnxOverlayDataChanged, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			activeJnxOverlayDataChanged = (ActiveDataEventHandler_t)Delegate.Remove(activeJnxOverlayDataChanged, value);
		}
	}

	[SpecialName]
	protected virtual void raise_ActiveJnxOverlayDataChanged()
	{
		ActiveDataEventHandler_t handler = activeJnxOverlayDataChanged;
		if (handler != null)
		{
			handler();
		}
	}

	public virtual event ActiveDataEventHandler_t ActiveJnxOverlayDataChangedKey
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			activeJnxOverlayDataChangedKey = (ActiveDataEventHandler_t)Delegate.Combine(activeJnxOverlayDataChangedKey, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			activeJnxOverlayDataChangedKey = (ActiveDataEventHandler_t)Delegate.Remove(activeJnxOverlayDataChangedKey, value);
		}
	}

	[SpecialName]
	protected virtual void raise_ActiveJnxOverlayDataChangedKey()
	{
		ActiveDataEventHandler_t handler = activeJnxOverlayDataChangedKey;
		if (handler != null)
		{
			handler();
		}
	}

	public virtual event ActiveDataEventHandler_t ActiveJnxOverlayDataUpdated
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			activeJnxOverlayDataUpdated = (ActiveDataEventHandler_t)Delegate.Combine(activeJnxOverlayDataUpdated, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			activeJnxOverlayDataUpdated = (ActiveDataEventHandler_t)Delegate.Remove(activeJnxOverlayDataUpdated, value);
		}
	}

	[SpecialName]
	protected virtual void raise_ActiveJnxOverlayDataUpdated()
	{
		ActiveDataEventHandler_t handler = activeJnxOverlayDataUpdated;
		if (handler != null)
		{
			handler();
		}
	}

	public virtual event ActiveDataEventHandler_t ActiveJnxOverlayDataDeleted
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			activeJnxOverlayDataDeleted = (ActiveDataEventHandler_t)Delegate.Combine(activeJnxOverlayDataDeleted, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			activeJnxOverlayDataDeleted = (ActiveDataEventHandler_t)Delegate.Remove(activeJnxOverlayDataDeleted, value);
		}
	}

	[SpecialName]
	protected virtual void raise_ActiveJnxOverlayDataDeleted()
	{
		// The snapshot pattern here matches every other raise_* method, so the concurrency and
		// exception rules described above hold for this last event too.
		ActiveDataEventHandler_t handler = activeJnxOverlayDataDeleted;
		if (handler != null)
		{
			handler();
		}
	}

	/// <summary>
	/// Each On* method is a public, non-virtual entry that forwards to exactly one protected
	/// virtual raise_* method. Overriding raise_ActiveDataChanged in a subclass therefore changes
	/// what OnActiveDataChanged does. The pairing is one to one by name across all 28 pairs.
	/// </summary>
	public void OnActiveDataChanged()
	{
		raise_ActiveDataChanged();
	}

	/// <summary>
	/// None of the On* methods checks disposal state, so calling one after Dispose still invokes
	/// any remaining subscribers.
	/// </summary>
	public void OnBeforeActiveRouteChange()
	{
		raise_BeforeActiveRouteChange();
	}

	public void OnActiveRouteChanged()
	{
		raise_ActiveRouteChanged();
	}

	public void OnActiveRouteChangedKey()
	{
		raise_ActiveRouteChangedKey();
	}

	public void OnActiveRouteUpdated()
	{
		raise_ActiveRouteUpdated();
	}

	public void OnActiveRouteDeleted()
	{
		raise_ActiveRouteDeleted();
	}

	public void OnActiveRouteSubSelectionChanged()
	{
		raise_ActiveRouteSubSelectionChanged();
	}

	public void OnBeforeActiveTrackChange()
	{
		raise_BeforeActiveTrackChange();
	}

	public void OnActiveTrackChanged()
	{
		raise_ActiveTrackChanged();
	}

	public void OnActiveTrackChangedKey()
	{
		raise_ActiveTrackChangedKey();
	}

	public void OnActiveTrackUpdated()
	{
		raise_ActiveTrackUpdated();
	}

	public void OnActiveTrackDeleted()
	{
		raise_ActiveTrackDeleted();
	}

	public void OnActiveTrackSubSelectionChanged()
	{
		raise_ActiveTrackSubSelectionChanged();
	}

	/// <summary>
	/// The waypoint On* methods stop at Deleted; there is no sub-selection entry for waypoints.
	/// </summary>
	public void OnBeforeActiveWaypointChange()
	{
		raise_BeforeActiveWaypointChange();
	}

	public void OnActiveWaypointChanged()
	{
		raise_ActiveWaypointChanged();
	}

	public void OnActiveWaypointChangedKey()
	{
		raise_ActiveWaypointChangedKey();
	}

	public void OnActiveWaypointUpdated()
	{
		raise_ActiveWaypointUpdated();
	}

	public void OnActiveWaypointDeleted()
	{
		raise_ActiveWaypointDeleted();
	}

	/// <summary>
	/// The Kml overlay entries follow the same before, changed, changed-key, updated and deleted
	/// order as the waypoint entries.
	/// </summary>
	public void OnBeforeActiveKmlOverlayDataChange()
	{
		raise_BeforeActiveKmlOverlayDataChange();
	}

	public void OnActiveKmlOverlayDataChanged()
	{
		raise_ActiveKmlOverlayDataChanged();
	}

	public void OnActiveKmlOverlayDataChangedKey()
	{
		raise_ActiveKmlOverlayDataChangedKey();
	}

	public void OnActiveKmlOverlayDataUpdated()
	{
		raise_ActiveKmlOverlayDataUpdated();
	}

	public void OnActiveKmlOverlayDataDeleted()
	{
		raise_ActiveKmlOverlayDataDeleted();
	}

	/// <summary>
	/// The Jnx overlay entries mirror the Kml overlay entries and raise only the Jnx events.
	/// </summary>
	public void OnBeforeActiveJnxOverlayDataChange()
	{
		raise_BeforeActiveJnxOverlayDataChange();
	}

	public void OnActiveJnxOverlayDataChanged()
	{
		raise_ActiveJnxOverlayDataChanged();
	}

	public void OnActiveJnxOverlayDataChangedKey()
	{
		raise_ActiveJnxOverlayDataChangedKey();
	}

	public void OnActiveJnxOverlayDataUpdated()
	{
		raise_ActiveJnxOverlayDataUpdated();
	}

	public void OnActiveJnxOverlayDataDeleted()
	{
		raise_ActiveJnxOverlayDataDeleted();
	}

	public void Startup()
	{
	}

	/// <summary>
	/// With A_0 true, as passed by Dispose(), it disposes the observer holder; with false it does
	/// nothing. MarshalAs U1 gives the flag a one-byte boolean representation at interop
	/// boundaries. The event fields are left as they are, so subscribers stay referenced after
	/// disposal.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
	{
		if (A_0)
		{
			((IDisposable)mObserver).Dispose();
		}
	}

	/// <summary>
	/// Public IDisposable entry. It runs the cleanup with the flag set and then tells the runtime
	/// that no finalization is needed for this object.
	/// </summary>
	public void Dispose()
	{
		Dispose(true);
		// Called only after Dispose(true) returns. If disposing the observer throws, this call is
		// skipped and the object's finalization status is left unchanged.
		GC.SuppressFinalize(this);
	}
}
