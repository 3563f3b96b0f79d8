/*
 * Device ordering slots; eMaxOrder comes after the last slot, so its value, four, equals the slot
 * count.
 */
namespace ap {

  internal enum DeviceOrdering_t {
    eData,
    eAdventure,
    eMap,
    eUpdate,
    eMaxOrder
  }

}
