/*
 * Pairs a data device with an optional log value for a notification request.
 */
using System;

namespace cc
{
    /// <summary>
    /// Specifies a request to notifier manager that a device is connected.
    /// </summary>
    class NotifyRequest_t
    {
        private bc.DataDevice_t mDevice;
        /// <summary>
        /// Typed as System.ValueType, so any boxed struct can be stored here; it stays null until
        /// set through Log.
        /// </summary>
        private System.ValueType mLog;

        public NotifyRequest_t(bc.DataDevice_t aDevice)
        {
            mDevice = aDevice;
            mLog = null;
        }

        public bc.DataDevice_t Device
        {
            get
            {
                return mDevice;
            }
        }

        public System.ValueType Log
        {
            get
            {
                return mLog;
            }
            set
            {
                mLog = value;
            }
        }

    }

}
