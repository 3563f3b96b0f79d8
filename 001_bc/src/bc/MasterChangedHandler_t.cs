/*
 * Callback that receives a native DisplayIntf_t pointer when the master changes.
 */
using map;

namespace bc
{
    unsafe delegate void MasterChangedHandler_t( DisplayIntf_t *aDisplay );
}
