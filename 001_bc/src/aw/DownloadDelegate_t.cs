/*
 * Parameterless void delegate type; any state must travel through its target or closure.
 */
namespace aw {

  internal delegate void DownloadDelegate_t();

}
