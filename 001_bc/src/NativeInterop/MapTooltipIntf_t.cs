/*
 * Wraps a tooltip and exposes its native map.TooltipIntf_t through a pointer.
 */
namespace NativeInterop
{
    unsafe interface MapTooltipIntf_t
    {
        map.TooltipIntf_t* Tooltip();
    }
}
