/*
 * A read-write PositionTag_t position with a plain EventHandler change notification.
 */
using System;
using NativeInterop;

namespace bc
{
    interface PositionableIntf_t
    {
        event EventHandler PositionChanged;

        PositionTag_t Position {set; get; }
    }
}
