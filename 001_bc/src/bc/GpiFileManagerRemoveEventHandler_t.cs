/*
 * Removal callback that takes a Standard.GpiFile pointer, not the GpiFileItem used by the other
 * events.
 */
using App.Core;

namespace bc
{
    unsafe delegate void GpiFileManagerRemoveEventHandler_t( Standard.GpiFile *aGpiFile );
}
