/*
 * Holds the listener lists for thirteen animator notifications and fires them. Each notification
 * has a private delegate field and a public event whose add and remove lock the instance while
 * combining or removing handlers. It also has a protected raise_ method and a public On method,
 * and both invoke the same field. Outside code reports a change by calling an On method, and every
 * subscribed handler then runs synchronously on the caller's thread, in the order added, with the
 * arguments passed on unchanged, native pointers included.
 */
using System;
using System.Runtime.CompilerServices;
using geo;
using Standard;

namespace bc
{
	/// <summary>
	/// Has no base type. A subscriber that throws stops the later handlers in that list, and the
	/// exception reaches whoever called the On or raise_ method.
	/// </summary>
	internal class AdventureModeAnimatorEvents_t
	{
		/// <summary>
		/// A null field means no subscribers; Delegate.Remove of the last handler sets it back to
		/// null, which is why every invoke uses the null-conditional call.
		/// </summary>
		private AdventureModeAnimatorHandler_t AdventureModeAnimatorClearedEvent;

		/// <summary>
		/// Handlers receive a distance, a position pointer and a bearing, in that order.
		/// </summary>
		private AdventureModeAnimatorPositionHandler_t AdventureModeAnimatorPositionUpdatedEvent;

		/// <summary>
		/// Paused, started, stopped, cleared and clear-stats share the parameterless
		/// AdventureModeAnimatorHandler_t type, but each keeps its own list.
		/// </summary>
		private AdventureModeAnimatorHandler_t AdventureModeAnimatorPausedEvent;

		private AdventureModeAnimatorHandler_t AdventureModeAnimatorStartedEvent;

		private AdventureModeAnimatorHandler_t AdventureModeAnimatorStoppedEvent;

		/// <summary>
		/// Carries a MediaPointList pointer through to handlers as it is.
		/// </summary>
		private AdventureModeAnimatorPauseForMediaHandler_t AdventureModeAnimatorPauseForMediaEvent;

		/// <summary>
		/// Handlers get a Vector_t pointer here, while the position callback reports bearing as a
		/// double.
		/// </summary>
		private AdventureModeAnimatorBearingHandler_t AdventureModeAnimatorBearingChangedEvent;

		/// <summary>
		/// Fired by OnAdventureModeAnimatorStatsCleared, whose name differs from this field's.
		/// </summary>
		private AdventureModeAnimatorHandler_t AdventureModeAnimatorClearStatsEvent;

		/// <summary>
		/// Distance, speed and speed multiplier each carry a single double to handlers.
		/// </summary>
		private AdventureModeAnimatorDistanceHandler_t AdventureModeAnimatorDistanceChangedEvent;

		private AdventureModeAnimatorSpeedHandler_t AdventureModeAnimatorSpeedChangedEvent;

		/// <summary>
		/// This field and the next share one handler type but are separate lists; a handler on one
		/// does not hear the other.
		/// </summary>
		private AdventureModeAnimatorTimeHandler_t AdventureModeAnimatorTimeChangedEvent;

		private AdventureModeAnimatorTimeHandler_t AdventureModeAnimatorAdventureModeTimeChangedEvent;

		private AdventureModeAnimatorSpeedMultiplierHandler_t AdventureModeAnimatorSpeedMultiplierChangedEvent;

		/// <summary>
		/// Synchronized add and remove lock this object, so two threads subscribing at once cannot
		/// lose each other's handler in the read-combine-write of the field.
		/// </summary>
		public event AdventureModeAnimatorHandler_t AdventureModeAnimatorCleared
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Delegate.Combine returns value alone when the field is null, and adding the same
				// handler twice makes it run twice per raise.
				AdventureModeAnimatorClearedEvent = (AdventureModeAnimatorHandler_t)Delegate.Combine(AdventureModeAnimatorClearedEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Removes the last matching occurrence; a handler never added leaves the list
				// unchanged.
				AdventureModeAnimatorClearedEvent = (AdventureModeAnimatorHandler_t)Delegate.Remove(AdventureModeAnimatorClearedEvent, value);
			}
		}

		/// <summary>
		/// Protected twin of OnAdventureModeAnimatorCleared; both read the same field, so either
		/// one fires the same handlers.
		/// </summary>
		protected void raise_AdventureModeAnimatorCleared()
		{
			AdventureModeAnimatorClearedEvent?.Invoke();
		}

		/// <summary>
		/// Delegates are immutable, so a handler removed during a raise still runs in that raise
		/// and drops out only from the next one.
		/// </summary>
		public event AdventureModeAnimatorPositionHandler_t AdventureModeAnimatorPositionUpdated
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				AdventureModeAnimatorPositionUpdatedEvent = (AdventureModeAnimatorPositionHandler_t)Delegate.Combine(AdventureModeAnimatorPositionUpdatedEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				AdventureModeAnimatorPositionUpdatedEvent = (AdventureModeAnimatorPositionHandler_t)Delegate.Remove(AdventureModeAnimatorPositionUpdatedEvent, value);
			}
		}

		/// <summary>
		/// The pointer is forwarded unchanged, so handlers read the caller's Position_t directly,
		/// not a copy.
		/// </summary>
		protected unsafe void raise_AdventureModeAnimatorPositionUpdated(double value0, Position_t* value1, double value2)
		{
			AdventureModeAnimatorPositionUpdatedEvent?.Invoke(value0, value1, value2);
		}

		public event AdventureModeAnimatorHandler_t AdventureModeAnimatorPaused
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				AdventureModeAnimatorPausedEvent = (AdventureModeAnimatorHandler_t)Delegate.Combine(AdventureModeAnimatorPausedEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				AdventureModeAnimatorPausedEvent = (AdventureModeAnimatorHandler_t)Delegate.Remove(AdventureModeAnimatorPausedEvent, value);
			}
		}

		protected void raise_AdventureModeAnimatorPaused()
		{
			AdventureModeAnimatorPausedEvent?.Invoke();
		}

		public event AdventureModeAnimatorHandler_t AdventureModeAnimatorStarted
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				AdventureModeAnimatorStartedEvent = (AdventureModeAnimatorHandler_t)Delegate.Combine(AdventureModeAnimatorStartedEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				AdventureModeAnimatorStartedEvent = (AdventureModeAnimatorHandler_t)Delegate.Remove(AdventureModeAnimatorStartedEvent, value);
			}
		}

		protected void raise_AdventureModeAnimatorStarted()
		{
			AdventureModeAnimatorStartedEvent?.Invoke();
		}

		public event AdventureModeAnimatorHandler_t AdventureModeAnimatorStopped
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				AdventureModeAnimatorStoppedEvent = (AdventureModeAnimatorHandler_t)Delegate.Combine(AdventureModeAnimatorStoppedEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				AdventureModeAnimatorStoppedEvent = (AdventureModeAnimatorHandler_t)Delegate.Remove(AdventureModeAnimatorStoppedEvent, value);
			}
		}

		protected void raise_AdventureModeAnimatorStopped()
		{
			AdventureModeAnimatorStoppedEvent?.Invoke();
		}

		public event AdventureModeAnimatorPauseForMediaHandler_t AdventureModeAnimatorPauseForMedia
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				AdventureModeAnimatorPauseForMediaEvent = (AdventureModeAnimatorPauseForMediaHandler_t)Delegate.Combine(AdventureModeAnimatorPauseForMediaEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				AdventureModeAnimatorPauseForMediaEvent = (AdventureModeAnimatorPauseForMediaHandler_t)Delegate.Remove(AdventureModeAnimatorPauseForMediaEvent, value);
			}
		}

		protected unsafe void raise_AdventureModeAnimatorPauseForMedia(MediaPointList* value0)
		{
			AdventureModeAnimatorPauseForMediaEvent?.Invoke(value0);
		}

		public event AdventureModeAnimatorBearingHandler_t AdventureModeAnimatorBearingChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				AdventureModeAnimatorBearingChangedEvent = (AdventureModeAnimatorBearingHandler_t)Delegate.Combine(AdventureModeAnimatorBearingChangedEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				AdventureModeAnimatorBearingChangedEvent = (AdventureModeAnimatorBearingHandler_t)Delegate.Remove(AdventureModeAnimatorBearingChangedEvent, value);
			}
		}

		/// <summary>
		/// The Vector_t pointer is forwarded without copying or a null check.
		/// </summary>
		protected unsafe void raise_AdventureModeAnimatorBearingChanged(Vector_t* value0)
		{
			AdventureModeAnimatorBearingChangedEvent?.Invoke(value0);
		}

		public event AdventureModeAnimatorHandler_t AdventureModeAnimatorClearStats
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				AdventureModeAnimatorClearStatsEvent = (AdventureModeAnimatorHandler_t)Delegate.Combine(AdventureModeAnimatorClearStatsEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				AdventureModeAnimatorClearStatsEvent = (AdventureModeAnimatorHandler_t)Delegate.Remove(AdventureModeAnimatorClearStatsEvent, value);
			}
		}

		protected void raise_AdventureModeAnimatorClearStats()
		{
			AdventureModeAnimatorClearStatsEvent?.Invoke();
		}

		public event AdventureModeAnimatorDistanceHandler_t AdventureModeAnimatorDistanceChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				AdventureModeAnimatorDistanceChangedEvent = (AdventureModeAnimatorDistanceHandler_t)Delegate.Combine(AdventureModeAnimatorDistanceChangedEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				AdventureModeAnimatorDistanceChangedEvent = (AdventureModeAnimatorDistanceHandler_t)Delegate.Remove(AdventureModeAnimatorDistanceChangedEvent, value);
			}
		}

		/// <summary>
		/// The double is passed as it is; with no range check, negative or NaN values reach
		/// handlers unchanged.
		/// </summary>
		protected void raise_AdventureModeAnimatorDistanceChanged(double value0)
		{
			AdventureModeAnimatorDistanceChangedEvent?.Invoke(value0);
		}

		public event AdventureModeAnimatorSpeedHandler_t AdventureModeAnimatorSpeedChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				AdventureModeAnimatorSpeedChangedEvent = (AdventureModeAnimatorSpeedHandler_t)Delegate.Combine(AdventureModeAnimatorSpeedChangedEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				AdventureModeAnimatorSpeedChangedEvent = (AdventureModeAnimatorSpeedHandler_t)Delegate.Remove(AdventureModeAnimatorSpeedChangedEvent, value);
			}
		}

		protected void raise_AdventureModeAnimatorSpeedChanged(double value0)
		{
			AdventureModeAnimatorSpeedChangedEvent?.Invoke(value0);
		}

		public event AdventureModeAnimatorTimeHandler_t AdventureModeAnimatorTimeChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				AdventureModeAnimatorTimeChangedEvent = (AdventureModeAnimatorTimeHandler_t)Delegate.Combine(AdventureModeAnimatorTimeChangedEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				AdventureModeAnimatorTimeChangedEvent = (AdventureModeAnimatorTimeHandler_t)Delegate.Remove(AdventureModeAnimatorTimeChangedEvent, value);
			}
		}

		/// <summary>
		/// Passes a NativeString pointer, not a managed string; any conversion is up to the
		/// handler.
		/// </summary>
		protected unsafe void raise_AdventureModeAnimatorTimeChanged(NativeString* value0)
		{
			AdventureModeAnimatorTimeChangedEvent?.Invoke(value0);
		}

		public event AdventureModeAnimatorTimeHandler_t AdventureModeAnimatorAdventureModeTimeChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				AdventureModeAnimatorAdventureModeTimeChangedEvent = (AdventureModeAnimatorTimeHandler_t)Delegate.Combine(AdventureModeAnimatorAdventureModeTimeChangedEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				AdventureModeAnimatorAdventureModeTimeChangedEvent = (AdventureModeAnimatorTimeHandler_t)Delegate.Remove(AdventureModeAnimatorAdventureModeTimeChangedEvent, value);
			}
		}

		/// <summary>
		/// Goes to the second time list, not to AdventureModeAnimatorTimeChangedEvent.
		/// </summary>
		protected unsafe void raise_AdventureModeAnimatorAdventureModeTimeChanged(NativeString* value0)
		{
			AdventureModeAnimatorAdventureModeTimeChangedEvent?.Invoke(value0);
		}

		public event AdventureModeAnimatorSpeedMultiplierHandler_t AdventureModeAnimatorSpeedMultiplierChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				AdventureModeAnimatorSpeedMultiplierChangedEvent = (AdventureModeAnimatorSpeedMultiplierHandler_t)Delegate.Combine(AdventureModeAnimatorSpeedMultiplierChangedEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				AdventureModeAnimatorSpeedMultiplierChangedEvent = (AdventureModeAnimatorSpeedMultiplierHandler_t)Delegate.Remove(AdventureModeAnimatorSpeedMultiplierChangedEvent, value);
			}
		}

		/// <summary>
		/// The multiplier is not validated here; a value of 0 or below reaches handlers like any
		/// other.
		/// </summary>
		protected void raise_AdventureModeAnimatorSpeedMultiplierChanged(double value0)
		{
			AdventureModeAnimatorSpeedMultiplierChangedEvent?.Invoke(value0);
		}

		/// <summary>
		/// Public entry that fires the cleared event; together with the other On methods, it is how
		/// code outside the class reports animator changes.
		/// </summary>
		public void OnAdventureModeAnimatorCleared()
		{
			// Reading the field once into a local means a handler removed on another thread
			// between the null test and the call cannot turn the call into a null dereference.
			AdventureModeAnimatorHandler_t adventureModeAnimatorHandler_t = AdventureModeAnimatorClearedEvent;
			adventureModeAnimatorHandler_t?.Invoke();
		}

		/// <summary>
		/// Argument order matches the delegate: OnAdventureModeAnimatorPositionUpdated(120.5, p,
		/// 90.0) hands 120.5 as distance, p as position and 90.0 as bearing to each handler.
		/// </summary>
		public unsafe void OnAdventureModeAnimatorPositionUpdated(double aCurrentDistance, Position_t* aPosition, double aBearing)
		{
			AdventureModeAnimatorPositionHandler_t adventureModeAnimatorPositionHandler_t = AdventureModeAnimatorPositionUpdatedEvent;
			adventureModeAnimatorPositionHandler_t?.Invoke(aCurrentDistance, aPosition, aBearing);
		}

		public void OnAdventureModeAnimatorPaused()
		{
			AdventureModeAnimatorHandler_t adventureModeAnimatorHandler_t = AdventureModeAnimatorPausedEvent;
			adventureModeAnimatorHandler_t?.Invoke();
		}

		public void OnAdventureModeAnimatorStarted()
		{
			AdventureModeAnimatorHandler_t adventureModeAnimatorHandler_t = AdventureModeAnimatorStartedEvent;
			adventureModeAnimatorHandler_t?.Invoke();
		}

		public void OnAdventureModeAnimatorStopped()
		{
			AdventureModeAnimatorHandler_t adventureModeAnimatorHandler_t = AdventureModeAnimatorStoppedEvent;
			adventureModeAnimatorHandler_t?.Invoke();
		}

		public unsafe void OnAdventureModeAnimatorBearingChanged(Vector_t* aVector)
		{
			AdventureModeAnimatorBearingHandler_t adventureModeAnimatorBearingHandler_t = AdventureModeAnimatorBearingChangedEvent;
			adventureModeAnimatorBearingHandler_t?.Invoke(aVector);
		}

		/// <summary>
		/// The name ends in StatsCleared, but it fires AdventureModeAnimatorClearStatsEvent, the
		/// list behind the AdventureModeAnimatorClearStats event.
		/// </summary>
		public void OnAdventureModeAnimatorStatsCleared()
		{
			AdventureModeAnimatorHandler_t adventureModeAnimatorHandler_t = AdventureModeAnimatorClearStatsEvent;
			adventureModeAnimatorHandler_t?.Invoke();
		}

		public void OnAdventureModeAnimatorDistanceChanged(double aDistance)
		{
			AdventureModeAnimatorDistanceHandler_t adventureModeAnimatorDistanceHandler_t = AdventureModeAnimatorDistanceChangedEvent;
			adventureModeAnimatorDistanceHandler_t?.Invoke(aDistance);
		}

		public void OnAdventureModeAnimatorSpeedChanged(double aSpeed)
		{
			AdventureModeAnimatorSpeedHandler_t adventureModeAnimatorSpeedHandler_t = AdventureModeAnimatorSpeedChangedEvent;
			adventureModeAnimatorSpeedHandler_t?.Invoke(aSpeed);
		}

		/// <summary>
		/// Fires the AdventureModeAnimatorTimeChanged list only;
		/// OnAdventureModeAnimatorAdventureModeTimeChanged below fires the other time list.
		/// </summary>
		public unsafe void OnAdventureModeAnimatorTimeChanged(NativeString* aTime)
		{
			AdventureModeAnimatorTimeHandler_t adventureModeAnimatorTimeHandler_t = AdventureModeAnimatorTimeChangedEvent;
			adventureModeAnimatorTimeHandler_t?.Invoke(aTime);
		}

		public void OnAdventureModeAnimatorSpeedMultiplierChanged(double aSpeedMultiplier)
		{
			AdventureModeAnimatorSpeedMultiplierHandler_t adventureModeAnimatorSpeedMultiplierHandler_t = AdventureModeAnimatorSpeedMultiplierChangedEvent;
			adventureModeAnimatorSpeedMultiplierHandler_t?.Invoke(aSpeedMultiplier);
		}

		/// <summary>
		/// Handlers receive the MediaPointList pointer as given; if it is null they get null, since
		/// nothing here checks it.
		/// </summary>
		public unsafe void OnAdventureModeAnimatorPauseForMedia(MediaPointList* aMediaPoints)
		{
			AdventureModeAnimatorPauseForMediaHandler_t adventureModeAnimatorPauseForMediaHandler_t = AdventureModeAnimatorPauseForMediaEvent;
			adventureModeAnimatorPauseForMediaHandler_t?.Invoke(aMediaPoints);
		}

		/// <summary>
		/// Same handler type as OnAdventureModeAnimatorTimeChanged but a different list; a
		/// subscriber wanting both must add itself to both events.
		/// </summary>
		public unsafe void OnAdventureModeAnimatorAdventureModeTimeChanged(NativeString* aTime)
		{
			AdventureModeAnimatorTimeHandler_t adventureModeAnimatorTimeHandler_t = AdventureModeAnimatorAdventureModeTimeChangedEvent;
			adventureModeAnimatorTimeHandler_t?.Invoke(aTime);
		}
	}
}
