using System;
using System.Threading;

namespace msclr
{
	/// <summary>
	/// A scoped lock on an object's monitor (C++/CLI's msclr::lock): taken when made, given back
	/// when disposed.
	/// </summary>
	internal sealed class @lock : IDisposable
	{
		private readonly object mObject;
		private bool mLocked;

		public @lock(object aObject)
		{
			mObject = aObject;
			Monitor.Enter(mObject);
			mLocked = true;
		}

		public void Dispose()
		{
			if (mLocked)
			{
				mLocked = false;
				Monitor.Exit(mObject);
			}
		}
	}
}
