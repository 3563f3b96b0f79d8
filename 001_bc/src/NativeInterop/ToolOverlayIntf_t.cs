/*
 * Factory for map tool visuals. Each Create method takes starting geometry, colours or an image,
 * and returns an interface that the caller then drives, such as RubberBandIntf_t, MarqueeIntf_t or
 * WorldOverlayIntf_t. Marquees and plain overlays are placed with System.Drawing.Point values.
 * Rubber bands, persistent marquees, world overlays, areas, trails and tooltips take native
 * pointer arguments, which is why the interface is unsafe.
 */
using System.Drawing;
using System.Runtime.InteropServices;

using geo;
using gdi;
using map;
using mpl;
using App.Core;
using snr;
using Standard;

namespace NativeInterop
{
    unsafe interface ToolOverlayIntf_t
    {
        SonarRubberBandIntf_t CreateSonarRubberBand( SonarPoint_t *aStartPos, int aLineWidth );

        RubberBandIntf_t CreateRubberBand( Position_t *aStartPos, int aLineWidth );

        RubberBandIntf_t CreateAnnotatedRubberBand( Position_t *aStartPos, int aLineWidth );

        RubberPolylineIntf_t CreateRubberPolyline( Position_t *aStartPos, int aLineWidth );

        MarqueeIntf_t CreateMarquee( Point aStartPoint, Point aEndPoint );

        /// <summary>
        /// Single-point overload. MarqueeIntf_t.UpdateBox can later supply both corners.
        /// </summary>
        MarqueeIntf_t CreateMarquee( Point aPoint );

        PersistentMarqueeIntf_t CreatePersistentMarquee( Position_t *aStartPos, Position_t *aEndPos, Color_t *aOutlineColor, Color_t *aHighlightColor );

        /// <summary>
        /// Overload without an end position. The end can be set later through
        /// PersistentMarqueeIntf_t.EndPoint.
        /// </summary>
        PersistentMarqueeIntf_t CreatePersistentMarquee( Position_t *aStartPos, Color_t *aOutlineColor, Color_t *aHighlightColor );

        OverlayIntf_t CreateOverlay( Point aPoint, DibSection_t *aImage );

        /// <summary>
        /// Unlike the two-argument overload below, this one also takes aImageOffset, a Size applied
        /// to the image.
        /// </summary>
        WorldOverlayIntf_t CreateWorldOverlay( Position_t *aPoint, DibSection_t *aImage, Size aImageOffset );

        WorldOverlayIntf_t CreateWorldOverlay( Position_t *aPoint, DibSection_t *aImage );

        AreaIntf_t CreateArea( Area_t *aArea, Color_t *aOutlineColor, Color_t *aFillColor );

        GeoRegionIntf_t CreateGeoRegion( geo.Region_t *aRegion, Color_t *aOutlineColor, Color_t *aFillColor );

        TrailIntf_t CreateTrail( Standard.NativeValue *aTrailSegments, Color_t *aColor );

        /// <summary>
        /// aShowPosition is marshalled as one byte for the native side.
        /// </summary>
        MapTooltipIntf_t CreateTooltip( Position_t *aPosition, ProjectorIntf_t *aProjector, NativeString *aAdditionalText, [MarshalAs(UnmanagedType.U1)] bool aShowPosition, NearResultsQueue *aNearResultsQueue );
    }
}
