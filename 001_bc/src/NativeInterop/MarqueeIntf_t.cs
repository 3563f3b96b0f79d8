/*
 * A screen-space selection box that is updated from two points and raises an event when it
 * changes.
 */
using System;
using System.Drawing;

namespace NativeInterop
{
    interface MarqueeIntf_t
    {
        void UpdateBox( Point aStartPoint, Point aEndPoint);

        Rectangle Box();

        event EventHandler MarqueeChanged;
    }
}
