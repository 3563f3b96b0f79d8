/*
 * Parameterless void callback type declared in namespace dc.
 */
namespace dc {

  internal delegate void CheckForDownloadsDelegate_t();

}
