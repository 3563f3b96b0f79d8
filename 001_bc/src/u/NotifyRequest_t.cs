/*
 * Carries the data device for a notification request plus a settable Log, typed as ValueType,
 * which starts out null.
 */
using System;
using bc;

namespace u
{
	class NotifyRequest_t
	{
		private DataDevice_t mDevice;

		// Public Read-Only Property

		public DataDevice_t Device
		{
			get { return mDevice; }
		}
		
		// Public Read-Write Property
		
		private System.ValueType mLog;

		public System.ValueType Log
		{
			get { return mLog; }
			set { mLog = value; }
		}
		
		public NotifyRequest_t(DataDevice_t aDevice)
		{
			this.mDevice = aDevice;
			this.mLog = null;
		}
	}
}
