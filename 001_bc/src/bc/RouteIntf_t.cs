/*
 * Route contract extending NamedIntf_t. It offers indexed stop and direction display items next to
 * ViaCount and DirectionCount, native id and bounding-box pointers, length and time, and editable
 * colour, links, notes and profile id.
 */
using System;
using System.Collections.Generic;

using geo;
using gdb;
using NativeInterop;

namespace bc
{
    interface RouteIntf_t : NamedIntf_t
    {
        RouteStopIntf_t GetStopDisplayItem( int aIndex );

        RouteDirectionIntf_t GetDirectionDisplayItem( int aIndex );

        string Heading { get; }
        
        unsafe gdb.RouteId_t* Id { get; }
        
        unsafe Box_t *BoundingBox { get; }

        double Length { get;}

        Color_t Color { get; set; }

        List<string> Links{ get; set;}

        string Notes { get;set;}

        int ViaCount { get;}

        int DirectionCount { get;}
        
        TimeSpan Time { get;}

        /// <summary>
        /// BoatId and Trail have only setters. Their values are read back through get_BoatId and
        /// get_Trail, which write into the caller's ref argument.
        /// </summary>
        void get_BoatId( ref NativeLongPointer aBoatId );

        NativeLongPointer BoatId { set;}

        List<RouteWaypointTag_t> ViaPoints { get;}

        int ProfileId { get; set; }

        void get_Trail( ref NativeRouteTrailPointer aTrail );

        NativeRouteTrailPointer Trail { set; }

        string ProfileName { get; }
    }
}
