/*
 * Callback that receives the native Download_t pointer that has started.
 */
using net;

namespace bc
{
    unsafe delegate void StartedDownload_t( Download_t *aDownload );
}
