using System;

namespace bc
{
	/// <summary>
	/// The listener that the main form, the activity profile toolbars, the trip planner's add
	/// destination panel and its waypoint items hold on the activity profile store. Its holders
	/// only release it when they are disposed.
	/// </summary>
	internal class ActivityProfileListener : IDisposable
	{
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
	}
}
