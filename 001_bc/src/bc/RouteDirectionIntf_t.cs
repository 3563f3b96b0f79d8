/*
 * One read-only route direction: a waypoint id, a position, an image and a route index, plus leg
 * values and running totals already formatted as strings. RouteStopIntf_t extends it.
 */
using geo;
using NativeInterop;

namespace bc
{
    interface RouteDirectionIntf_t
    {
        WaypointIdHandle2 WaypointId{ get; }

        PositionTag_t Position{ get;}

        string PositionString { get; }

        string Text { get; }

        string LegTimeString{ get; }

        string LegLengthString{ get; }

        string TotalTimeString { get; }

        string TotalDistanceString { get; }

        string HeadingString { get; }

        string ElevationString { get; }

        string AscentString { get; }

        string DescentString { get; }

        System.Drawing.Image Image { get; }

        int RouteIndex { get; }

   }
}
