/*
 * The add, enable and disable events pass a GpiFileItem pointer. The removal event instead passes
 * a Standard.GpiFile pointer.
 */
namespace bc
{
    unsafe interface GpiFileManagerEvents_t
    {
        event GpiFileManagerEventHandler_t GpiFileAdded;

        event GpiFileManagerRemoveEventHandler_t GpiFilesRemoved;

        event GpiFileManagerEventHandler_t GpiFileEnabled;

        event GpiFileManagerEventHandler_t GpiFileDisabled;
    }
}
