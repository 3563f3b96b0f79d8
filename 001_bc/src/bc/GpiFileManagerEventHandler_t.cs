using App.Core;


namespace bc
{
    /// <summary>
    /// Callback that receives a native GpiFileItem pointer for an added, enabled or disabled file.
    /// </summary>
    unsafe delegate void GpiFileManagerEventHandler_t( GpiFileItem *aGpiFileItem );
}
