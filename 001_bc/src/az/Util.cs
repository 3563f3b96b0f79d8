/*
 * Builds Predicate<bc.Device_t> delegates that find a device by unit ID, device ID, display ID or
 * drive letter. Each class stores its key in a field, and its Create method returns a delegate
 * bound to Match on a fresh instance, ready for calls such as List.Find. String keys are compared
 * ignoring case under the current culture.
 */
using System;

namespace az
{
   class DeviceUnitIdsMatchPredicate_t
   {
      public uint mDeviceUnitId;

      public unsafe DeviceUnitIdsMatchPredicate_t(uint * aDeviceUnitId)
      {
         // The pointer is read once and the uint is copied, so it only has to be valid during this
         // call.
         mDeviceUnitId = *aDeviceUnitId;
      }

      public bool Match(bc.Device_t aDevice)
      {
         // A device with no unit ID never matches, whatever key was given.
         if (aDevice.HasUnitId)
         {
            return (aDevice.UnitId() == mDeviceUnitId);
         }
         return false;
      }

      public static unsafe Predicate<bc.Device_t> Create(uint * aDeviceUnitId)
      {
         return new Predicate<bc.Device_t>(new DeviceUnitIdsMatchPredicate_t(aDeviceUnitId).Match);
      }
   }

   class DeviceIdsMatchPredicate_t
   {
      public string mDeviceId;
      public DeviceIdsMatchPredicate_t(string aDeviceId)
      {
         mDeviceId = aDeviceId;
      }

      public bool Match(bc.Device_t aDevice)
      {
         // Case is ignored, so a key of "abc" matches a device ID of "ABC".
         return aDevice.DeviceId.Equals(mDeviceId, StringComparison.CurrentCultureIgnoreCase);
      }

      public static Predicate<bc.Device_t> Create(string aDeviceId)
      {
         return new Predicate<bc.Device_t>(new DeviceIdsMatchPredicate_t(aDeviceId).Match);
      }
   }
   class DisplayIdsMatchPredicate_t
   {
      public string mDisplayId;
      public DisplayIdsMatchPredicate_t(string aDisplayId)
      {
         mDisplayId = aDisplayId;
      }

      public bool Match(bc.Device_t aDevice)
      {
         return aDevice.DisplayId.Equals(mDisplayId, StringComparison.CurrentCultureIgnoreCase);
      }

      public static Predicate<bc.Device_t> Create(string aDisplayId)
      {
         return new Predicate<bc.Device_t>(new DisplayIdsMatchPredicate_t(aDisplayId).Match);
      }
   }

   partial class VolumePrefixMatchPredicate_t
   {
      public string mVolumePrefix;

      /// <summary>
      /// The volume prefix of a drive letter is its root, as in "E:\".
      /// </summary>
      public VolumePrefixMatchPredicate_t(char aDriveLetter)
      {
         // For example, 'E' gives "E:\".
         mVolumePrefix = aDriveLetter + ":\\";
      }

      public bool Match(bc.Device_t aDevice)
      {
         // A device with no volume prefix never matches; because case is ignored, 'e' and 'E' find
         // the same device.
         if (aDevice.HasVolumePrefix)
         {
            return aDevice.VolumePrefix.Equals(mVolumePrefix, StringComparison.CurrentCultureIgnoreCase);
         }
         return false;
      }

      public static Predicate<bc.Device_t> Create(char aDriveLetter)
      {
         return new Predicate<bc.Device_t>(new VolumePrefixMatchPredicate_t(aDriveLetter).Match);
      }

   }
}
