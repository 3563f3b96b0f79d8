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

/// <summary>
/// Forwards the span between two native positions to the erase worker, using the target registered
/// for the panel; the indexer throws if the panel has no registered target.
/// </summary>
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
    // Escape cancels an erase drag only while this tool is the selected one.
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
/// Private methods
/// </summary>

unsafe private void StopDragFeedback()
{
    // Clearing the saved start and stop positions means the next drag starts with no remembered
    // segment.
    mLastStartPosition.Reset(null);
    mLastStopPosition.Reset(null);
    RemoveOverlayMarker();
}

unsafe private void RemoveOverlayMarker()
{
    // Clears the preview segment and the overlay list together, so no erase preview stays on
    // screen after the mouse leaves or a drag is cancelled.
    mEraseSegment.Reset(null);
    Cli.Infrastructure.Collections.Erase(mOverlays);
}

/// <summary>
/// Each nested finally makes sure every native handle is disposed even if releasing resources or
/// the base dispose throws, in the order base, stop, start, marker, segment.
/// </summary>
protected override void Dispose(bool disposing)
{
    if (disposing)
    {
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
