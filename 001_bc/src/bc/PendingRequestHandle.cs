using System;

namespace bc
{
	/// <summary>
	/// The flight status request a control waits for, if any: a slot of its own holding the
	/// request, compared with the requests that complete.
	/// </summary>
	internal unsafe class PendingRequestHandle : IDisposable
	{
		private gcs.FlightStatusSyncRequest_t** mValue;

		public bool IsKnown()
		{
			return mValue != null;
		}

		public gcs.FlightStatusSyncRequest_t** Value()
		{
			return mValue;
		}

		public void Value(gcs.FlightStatusSyncRequest_t* aRequest)
		{
			if (mValue == null)
			{
				mValue = (gcs.FlightStatusSyncRequest_t**)Module1.@new((uint)sizeof(void*));
			}
			*mValue = aRequest;
		}

		public void MakeUnknown()
		{
			if (mValue != null)
			{
				Module1.delete(mValue);
				mValue = null;
			}
		}

		public void Dispose()
		{
			MakeUnknown();
			GC.SuppressFinalize(this);
		}
	}
}
