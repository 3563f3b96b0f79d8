using System;
using System.Threading;

namespace msclr
{
	/// <summary>
	/// The C++/CLI helper library's scoped lock: the constructor enters the object's monitor and
	/// Dispose leaves it once, however often it is called.
	/// </summary>
	internal sealed class LockScope : IDisposable
	{
		private readonly object mLockObject;
		private bool mLocked;

		public LockScope(object aLockObject)
		{
			mLockObject = aLockObject;
			Monitor.Enter(mLockObject, ref mLocked);
		}

		public void Dispose()
		{
			if (mLocked)
			{
				mLocked = false;
				Monitor.Exit(mLockObject);
			}
		}
	}
}
