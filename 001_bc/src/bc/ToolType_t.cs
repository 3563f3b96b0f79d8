/*
 * Lists every map tool mode with implicit numbering, so each value is its position: eRuler is 19,
 * eNone is 43 and eUnknown is 44.
 */
namespace bc
{
    enum ToolType_t
    {
        /// <summary>
        /// ePointer, not eNone, is 0, so default(ToolType_t) and unassigned fields read as
        /// ePointer.
        /// </summary>
        ePointer = 0,
        eHand,
        eZoom,
        eTrackCreate,
        eTrackInsert,
        eTrackDivide,
        eTrackErase,
        eTrackMovePoint,
        eAutoRouteCreate,
        eAutoRouteInsert,
        eAutoRouteDivide,
        eAutoRouteErase,
        eMarineRouteCreate,
        eMarineRouteInsert,
        eMarineRouteDivide,
        eMarineRouteErase,
        eMarineRouteMovePoint,
        eWaypointCreate,
        eWaypointMovePoint,
        eRuler,
        eBirdsEyeImageryCreate,
        eBirdsEyeImageryDraw,
        eAnnotationCreate,
        ePhotoWaypointCreate,
        eVideoWaypointCreate,
        eAvoidancesCreate,
        eAutoAddRoutePoint,
        eAutoMoveRoutePoint,
        eAutoMoveRouteLeg,
        eAutoDeleteRoutePoint,
        eAutoRouteEdit,
        eAutoRouteMove,
        eMarineAddRoutePoint,
        eMarineMoveRoutePoint,
        eMarineMoveRouteLeg,
        eMarineDeleteRoutePoint,
        eMarineRouteEdit,
        eMarineRouteMove,
        eTrackEdit,
        eTrackMove,
        eWaypointEdit,
        eWaypointInsert,
        eWaypointMove,
        /// <summary>
        /// eNone and eUnknown come last, so inserting a member anywhere above them shifts their
        /// values as well.
        /// </summary>
        eNone,
        eUnknown
    }
}
