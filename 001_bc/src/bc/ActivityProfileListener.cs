using System;
using System.Collections.Generic;

namespace bc
{
	/// <summary>
	/// The listener that the main form, the activity profile toolbars, the trip planner's add
	/// destination panel and its waypoint items hold on the activity profile store. The store
	/// tells every live listener (through the static Notify methods) when a profile is added,
	/// removed or updated and when the current profile changes; each listener raises its events.
	/// A listener hears nothing more once disposed.
	/// </summary>
	internal class ActivityProfileListener : IDisposable
	{
		private static readonly List<ActivityProfileListener> sListeners = new List<ActivityProfileListener>();

		public event ActivityProfileListChanged_t ActivityProfileAdded;
		public event ActivityProfileListChanged_t ActivityProfileRemoved;
		public event ActivityProfileListChanged_t ActivityProfileUpdated;
		public event ActivityProfileChanged_t CurrentActivityProfileChanged;

		public ActivityProfileListener()
		{
			lock (sListeners)
			{
				sListeners.Add(this);
			}
		}

		private static List<ActivityProfileListener> Listeners()
		{
			lock (sListeners)
			{
				return new List<ActivityProfileListener>(sListeners);
			}
		}

		public static void NotifyActivityProfileAdded(int aProfileId)
		{
			foreach (ActivityProfileListener listener in Listeners())
			{
				ActivityProfileListChanged_t handler = listener.ActivityProfileAdded;
				if (handler != null)
				{
					handler(aProfileId);
				}
			}
		}

		public static void NotifyActivityProfileRemoved(int aProfileId)
		{
			foreach (ActivityProfileListener listener in Listeners())
			{
				ActivityProfileListChanged_t handler = listener.ActivityProfileRemoved;
				if (handler != null)
				{
					handler(aProfileId);
				}
			}
		}

		public static void NotifyActivityProfileUpdated(int aProfileId)
		{
			foreach (ActivityProfileListener listener in Listeners())
			{
				ActivityProfileListChanged_t handler = listener.ActivityProfileUpdated;
				if (handler != null)
				{
					handler(aProfileId);
				}
			}
		}

		public static void NotifyCurrentActivityProfileChanged()
		{
			foreach (ActivityProfileListener listener in Listeners())
			{
				ActivityProfileChanged_t handler = listener.CurrentActivityProfileChanged;
				if (handler != null)
				{
					handler();
				}
			}
		}

		public void Dispose()
		{
			lock (sListeners)
			{
				sListeners.Remove(this);
			}
			GC.SuppressFinalize(this);
		}
	}
}
