/*
 * Map tool that erases a stretch of a feature chosen by dragging. A left press stores the map
 * start position. Each mouse move asks the erase worker for the segment between that start and the
 * mouse, stores the returned start, stop and segment in native handles, and places two remove
 * markers. A left release passes the stored ends to Erase. Escape and FeatureChanged clear both
 * stored ends and the feedback, while leaving the panel only removes the markers and segment.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using NativeInterop;

namespace bc
{
partial class FeatureEraseTool_t : 
   PanningTool_t
{
private FeatureEraseIntf_t mFeatureErase;
private readonly NativePolyline mEraseSegment;
private List<OverlayIntf_t> mOverlays;
private readonly MarkerStyle mRemoveMarker;
/// <summary>
/// True from a left press on a usable panel until a left release or Escape.
/// </summary>
private bool mDragging;
private readonly PositionHandle mLastStartPosition;
private readonly PositionHandle mLastStopPosition;
private Point mLastMousePosition;

/// <summary>
/// Public methods
/// </summary>

public override void Select()
{
    base.Select();
    mFeatureErase.Select();
}

public override void Deselect()
{
    base.Deselect();
    mFeatureErase.Deselect();
}

public void FeatureChanged()
{
    StopDragFeedback();
}

unsafe public void Erase(geo.Position_t* aStartPosition, geo.Position_t* aStopPosition, Panel aControl)
{
    ToolTarget_t target = mTargets[aControl];
    mFeatureErase.Erase(aStartPosition, aStopPosition, target);
}

/// <summary>
/// Panning tool vfunc overrides
/// </summary>

protected override void RegisterHandlers(Panel aControl)
{
    // Base handlers are registered first and unregistered first in UnregisterHandlers, so the two
    // lists must stay in step.
    base.RegisterHandlers(aControl);

    aControl.MouseLeave += HandleMouseLeave;
    aControl.MouseMove += HandleMouseMove;
    aControl.MouseDown += HandleMouseDown;
    aControl.MouseUp   += HandleMouseUp;
    aControl.KeyUp      += HandleKeyUp;
}

protected override void UnregisterHandlers(Panel aControl)
{
    base.UnregisterHandlers(aControl);

    aControl.MouseLeave -= HandleMouseLeave;
    aControl.MouseMove  -= HandleMouseMove;
    aControl.MouseDown  -= HandleMouseDown;
    aControl.MouseUp     -= HandleMouseUp;
    aControl.KeyUp      -= HandleKeyUp;
}

protected override void SetCursor(Panel aControl)
{
    aControl.Cursor = Module1.GetCursorFactory().FeatureEraseTool();
}

/// <summary>
/// Event handlers
/// </summary>

private void HandleMouseLeave(object   sender,
                              EventArgs e)
{
    RemoveOverlayMarker();
}

private void HandleKeyUp(object         sender,
                         KeyEventArgs   e)
{        
    // Escape is ignored unless the tool is selected; it ends the drag without erasing anything.
    if (IsSelected() == true)
    {
        if (e.KeyCode == Keys.Escape)
        {
            mDragging = false;
            StopDragFeedback();
        }
    }
}

/// <summary>
/// A left press starts an erase drag at the map position under the mouse.
/// </summary>
unsafe private void HandleMouseDown(object         sender,
                                    MouseEventArgs e)
{
    Panel panel = (Panel)sender;
    if ((IsSelected() == true) &&
        (IsInhibited(panel) == false) &&
        (e.Button == MouseButtons.Left))
    {
        // Clears anything left from an earlier drag before the new one begins.
        StopDragFeedback();
        // An 8-byte native position buffer, filled by ScreenToPosition and then stored in
        // mLastStartPosition.
        geo.Position_t* start = (geo.Position_t*)Module1.@new(8);
        Module1.ScreenToPosition(mTargets[panel].NearestSearch, e.X, e.Y, start);
        mLastStartPosition.Reset(start);
        // The screen point of the press is kept so each move can draw its first marker there.
        mLastMousePosition = e.Location;
        mDragging = true;
    }
}

/// <summary>
/// While dragging, asks the worker for the segment between the press and the mouse: its two ends
/// are kept for the release and marked on the panel.
/// </summary>
unsafe private void HandleMouseMove(object         sender,
                                    MouseEventArgs e)
{
    Panel panel = (Panel)sender;
    // Moves do nothing until a press has started a drag, or while the panel is inhibited.
    if ((mDragging == false) || (IsInhibited(panel) == true))
    {
        return;
    }
    ToolTarget_t target = mTargets[panel];
    geo.Position_t vStop;
    Module1.ScreenToPosition(target.NearestSearch, e.X, e.Y, &vStop);
    App.Core.EraseSegmentResult vResult = default(App.Core.EraseSegmentResult);
    // The search starts from the stored start, and each successful move replaces that start with
    // the worker's start, so the start can shift as the drag goes on.
    App.Core.EraseSegmentResult* result = mFeatureErase.EraseSegment(&vResult, PositionHandle.op_PointerDereference(mLastStartPosition), &vStop, target);
    // Old markers and segment are removed before the result is checked, so a move that finds
    // nothing leaves no markers behind.
    RemoveOverlayMarker();
    if (result->mFound == 0)
    {
        // With no stop stored, a release at this point erases nothing.
        mLastStopPosition.Reset(null);
        return;
    }
    geo.Position_t* start = (geo.Position_t*)Module1.@new(8);
    *start = result->mStart;
    mLastStartPosition.Reset(start);
    geo.Position_t* stop = (geo.Position_t*)Module1.@new(8);
    *stop = result->mStop;
    mLastStopPosition.Reset(stop);
    // The found segment is copied into a 12-byte native polyline buffer held by mEraseSegment.
    geo.Polyline_t* segment = (geo.Polyline_t*)Module1.@new(12);
    *segment = result->mSegment;
    mEraseSegment.Reset(segment);
    // Markers go at the press point and at the current mouse point on screen, not at the map ends
    // the worker returned.
    mOverlays.Add(target.Overlay.CreateOverlay(mLastMousePosition, MarkerStyle.op_PointerDereference(mRemoveMarker)));
    mOverlays.Add(target.Overlay.CreateOverlay(e.Location, MarkerStyle.op_PointerDereference(mRemoveMarker)));
}

/// <summary>
/// A left release erases the segment found during the drag, if any, and clears the feedback.
/// </summary>
unsafe private void HandleMouseUp(object         sender,
                                  MouseEventArgs e)
{
    Panel panel = (Panel)sender;
    // A release with another button leaves the drag running.
    if ((mDragging == true) && (e.Button == MouseButtons.Left))
    {
        mDragging = false;
        geo.Position_t* stop = PositionHandle.op_PointerDereference(mLastStopPosition);
        // On an inhibited panel the drag still ends and the feedback is cleared, but nothing is
        // erased.
        if ((stop != null) && (IsInhibited(panel) == false))
        {
            Erase(PositionHandle.op_PointerDereference(mLastStartPosition), stop, panel);
        }
        StopDragFeedback();
    }
}

private void ReleaseResources()
{
    RemoveOverlayMarker();
}

/// <summary>
/// Private methods
/// </summary>

unsafe private void StopDragFeedback()
{
    mLastStartPosition.Reset(null);
    mLastStopPosition.Reset(null);
    RemoveOverlayMarker();
}

unsafe private void RemoveOverlayMarker()
{
    // Drops the held segment and every overlay marker in mOverlays.
    mEraseSegment.Reset(null);
    Cli.Infrastructure.Collections.Erase(mOverlays);
}

protected override void Dispose(bool disposing)
{
    if (disposing)
    {
        // Each disposal sits in its own finally block, so later handles are still released if an
        // earlier step throws; the order is resources, base, stop, start, marker style, segment.
        try
        {
            ReleaseResources();
        }
        finally
        {
            try
            {
                base.Dispose(true);
            }
            finally
            {
                try
                {
                    ((IDisposable)mLastStopPosition).Dispose();
                }
                finally
                {
                    try
                    {
                        ((IDisposable)mLastStartPosition).Dispose();
                    }
                    finally
                    {
                        try
                        {
                            ((IDisposable)mRemoveMarker).Dispose();
                        }
                        finally
                        {
                            ((IDisposable)mEraseSegment).Dispose();
                        }
                    }
                }
            }
        }
    }
    else
    {
        base.Dispose(false);
    }
}
}
}
