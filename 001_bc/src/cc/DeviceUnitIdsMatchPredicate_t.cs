/*
 * Create builds a predicate that matches devices by unit id. The id is copied out of the pointer
 * at construction, so the pointer need not outlive Create.
 */
using System;
using bc;
using win;
using clr;

namespace cc
{
   class DeviceUnitIdsMatchPredicate_t
   {
   public uint mDeviceUnitId;
   public unsafe DeviceUnitIdsMatchPredicate_t(uint* aDeviceUnitId)
   {
   mDeviceUnitId = (uint)(*aDeviceUnitId);
   }
   public bool Match(Device_t aDevice)
   {
   // Devices without a unit id never match, whatever the stored value.
   if (aDevice.HasUnitId)
      return aDevice.UnitId() == mDeviceUnitId;
   return false;
   }
   public static unsafe Predicate<Device_t> Create(uint* aDeviceUnitId)
   {
   return new Predicate<Device_t>(new DeviceUnitIdsMatchPredicate_t(aDeviceUnitId).Match);
   }
   }
}
