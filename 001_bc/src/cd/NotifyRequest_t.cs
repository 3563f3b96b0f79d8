/*
 * Pairs a data device with a log held as a ValueType, so any struct can be stored boxed.
 */
using System;

namespace cd
{
   class NotifyRequest_t
   {
      private bc.DataDevice_t mDevice;
      private ValueType mLog;

      public NotifyRequest_t(bc.DataDevice_t aDevice)
      {
         mDevice = aDevice;
         // The log stays null until the setter assigns a value.
         mLog = null;
      }
      public bc.DataDevice_t Device
      {
         get { return mDevice; }
      }
      public ValueType Log
      {
         get { return mLog; }
         set { mLog = value; }
      }
   }
}
