/*
 * Create returns a Predicate<Device_t> that matches devices whose DeviceId equals the stored id,
 * ignoring case under current-culture rules, for use with List<T>.Find.
 */
using System;
using bc;
using win;
using clr;

namespace cc
{
   class DeviceIdsMatchPredicate_t
   {
   public string mDeviceId;
   public DeviceIdsMatchPredicate_t(string aDeviceId)
   {
   mDeviceId = aDeviceId;
   }
   public bool Match(Device_t aDevice)
   {
   return aDevice.DeviceId.Equals(mDeviceId, StringComparison.CurrentCultureIgnoreCase);
   }
   public static Predicate<Device_t> Create(string aDeviceId)
   {
   return new Predicate<Device_t>(new DeviceIdsMatchPredicate_t(aDeviceId).Match);
   }
   }
}
