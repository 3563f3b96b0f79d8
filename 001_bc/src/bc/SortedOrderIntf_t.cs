using System;

namespace bc
{
    interface SortedOrderIntf_t
    {
        // Retrieving a result key based on the current sorted order
        UserDataKey_t GetPreviousKey( UserDataKey_t aCurrentKey );

        /// <summary>
        /// Keys are stepped through in the current sort order, so the results change when
        /// SortByChanged fires.
        /// </summary>
        UserDataKey_t GetNextKey( UserDataKey_t aCurrentKey );

        event EventHandler SortByChanged;
    }
}
