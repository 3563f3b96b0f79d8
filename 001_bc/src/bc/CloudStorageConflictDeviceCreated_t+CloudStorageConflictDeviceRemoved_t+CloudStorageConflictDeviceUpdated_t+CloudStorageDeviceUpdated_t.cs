/*
 * Unsafe callback types that each take a native device pointer: three carry the same pointer type
 * for conflict devices created, removed or updated, and one carries another type for updates.
 */
namespace bc {

  internal unsafe delegate void CloudStorageConflictDeviceCreated_t(global::glo.ayp * aDevice);
  internal unsafe delegate void CloudStorageConflictDeviceRemoved_t(global::glo.ayp * aDevice);
  internal unsafe delegate void CloudStorageConflictDeviceUpdated_t(global::glo.ayp * aDevice);
  internal unsafe delegate void CloudStorageDeviceUpdated_t(global::glo.ayo * aDevice);

}
