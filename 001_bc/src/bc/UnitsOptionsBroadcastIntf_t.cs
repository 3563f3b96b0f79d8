/*
 * Raises UnitsOptionsChanged with the full set of unit choices.
 */
using measurement;

namespace bc
{
    interface UnitsOptionsBroadcastIntf_t
    {
        event UnitsOptionsChangedHandler_t UnitsOptionsChanged;
    }
}
