/*
 * Two parameterless void callback types, declared together in namespace bc.
 */
namespace bc {

  internal delegate void NoRemoteCloudStorageDevicesFound_t();
  internal delegate void PullDataDelegate_t();

}
