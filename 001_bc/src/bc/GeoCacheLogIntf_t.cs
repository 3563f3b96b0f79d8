/*
 * Read-only view of one geocache log entry. The icon comes back through get_Icon's ref argument
 * rather than a property, and Date is a string.
 */
using System;
using NativeInterop;

namespace bc
{
    interface GeoCacheLogIntf_t
    {
        string Type
        {
            get;
        }

        void get_Icon( ref IconData aIcon );

        string LogText
        {
            get;
        }

        string FinderNames
        {
            get;
        }

        string Date
        {
            get;
        }
    }
}
