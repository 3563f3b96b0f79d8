/*
 * Map tool that moves one point of a feature. While the tool is idle, hovering asks the move-point
 * worker for the move line of the point under the mouse and shows it. A left press picks that
 * point: the position is stored, a drag shadow is shown, and a rubber band starts. A left release
 * places the point through MovePoint. In the second mode, MovePointFromExternalTool attaches the
 * handlers to a panel directly. That mode ends with the next left click (the point is moved) or
 * with a right click or Escape (the move is cancelled), and then tears down and raises
 * MovePointComplete. mDragging and mExternalMoveOperation together decide which handlers act.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using NativeInterop;

namespace bc
{
partial class FeatureMovePointTool_t : 
   PanningTool_t
{
/**
 * @brief Event emitted when tool has completed its "move point" operation.
 */
public event EventHandler MovePointComplete;
private FeatureMovePointIntf_t mFeatureMovePoint;
private RubberBandIntf_t mMoveLine;
private RubberBandIntf_t mRubberBand;
private OverlayIntf_t mDragShadow;
private bool mDragging;
/// <summary>
/// Set only by MovePointFromExternalTool; while true, the press and release handlers do nothing and
/// clicks end the move.
/// </summary>
private bool mExternalMoveOperation;
/// <summary>
/// Native position of the picked point; MovePoint returns early when it is null.
/// </summary>
private readonly PositionHandle mLastPosition;

void OnMovePointComplete()
{
	if (MovePointComplete != null)
	{
		MovePointComplete(this, new EventArgs());
	}
}

/// <summary>
/// Public methods
/// </summary>

public override void Select()
{
    base.Select();
    // Starts clean: any external move, drag, shadow or rubber band left over is dropped before the
    // worker is selected.
    mExternalMoveOperation = false;
    mDragging = false;
    HideShadow();
    StopRubberBanding();
    mFeatureMovePoint.Select();
}

public override void Deselect()
{
    base.Deselect();
    
    // Deselect also hides the hover move line, which Select leaves alone.
    HideMoveLine();
    mExternalMoveOperation = false;
    mDragging = false;
    HideShadow();
    StopRubberBanding();
    mFeatureMovePoint.Deselect();
}

/// <summary>
/// Panning tool vfunc overrides
/// </summary>

protected override void RegisterHandlers(Panel aControl)
{
    base.RegisterHandlers(aControl);

    aControl.MouseEnter += HandleMouseEnter;
    aControl.MouseLeave += HandleMouseLeave;
    aControl.MouseMove  += HandleMouseMove;
    aControl.MouseDown  += HandleMouseDown;
    aControl.MouseUp    += HandleMouseUp;
    aControl.MouseClick += HandleMouseClick;
    aControl.KeyUp      += HandleKeyUp;
}

protected override void UnregisterHandlers(Panel aControl)
{
    base.UnregisterHandlers(aControl);

    aControl.MouseEnter -= HandleMouseEnter;
    aControl.MouseLeave -= HandleMouseLeave;
    aControl.MouseMove  -= HandleMouseMove;
    aControl.MouseDown  -= HandleMouseDown;
    aControl.MouseUp    -= HandleMouseUp;
    aControl.MouseClick -= HandleMouseClick;
    aControl.KeyUp      -= HandleKeyUp;
}

protected override void SetCursor(Panel aControl)
{
    aControl.Cursor = Module1.GetCursorFactory().FeatureMovePointTool();
}

/// <summary>
/// Event handlers
/// </summary>

private void HandleMouseEnter(object   sender,
                               EventArgs e)
{
    Panel panel = (Panel)sender;
    SetCursor(panel);

    RubberBandIntf_t rubberBand;
    // On re-entry, rubber-band tracking resumes while the tool is selected or an external move is
    // running.
    if ((IsSelected() == true) ||
        (mExternalMoveOperation == true))
    {
        rubberBand = mRubberBand;
        if (rubberBand != null) rubberBand.TrackMouseMovement(true);
    }
}

private void HandleMouseLeave(object   sender,
                               EventArgs e)
{
    // During an external move the rubber band keeps tracking after the mouse leaves the panel.
    if (mExternalMoveOperation == false)
    {
        RubberBandIntf_t rubberBand = mRubberBand;
        if (rubberBand != null) rubberBand.TrackMouseMovement(false);
    }
}

private void HandleMouseDown(object         sender,
                              MouseEventArgs e)
{
    Panel panel = (Panel)sender;
    if ((mExternalMoveOperation == false) &&
        (IsSelected() == true) &&
        (IsInhibited(panel) == false) &&
        (e.Button == MouseButtons.Left))
    {
        MoveSelection(panel, e);
    }
}

private void HandleMouseUp(object         sender,
                            MouseEventArgs e)
{
    Panel panel = (Panel)sender;
    if ((mExternalMoveOperation == false) &&
        (IsSelected() == true) &&
        (IsInhibited(panel) == false))
    {
        // A release with any button ends the drag and removes the shadow and band, but only a left
        // release of a started drag moves the point.
        if ((e.Button == MouseButtons.Left) && (mDragging == true))
        {
            MovePoint(panel,
                           e);
        }
        mDragging = false;
        HideShadow();
        StopRubberBanding();
    }
}

private void HandleMouseClick(object         sender,
                               MouseEventArgs e)
{
    // Clicks matter only while an external move is dragging; other clicks are ignored here.
    if ((mExternalMoveOperation == true) &&
      (mDragging == true))
    {
        if (e.Button == MouseButtons.Left)
        {
            Panel panel = (Panel)sender;
            MovePoint(panel,
                        e);
            
            // The point is moved before tear-down, so MovePointComplete is raised after the move
            // is handed to the worker.
            TearDownTool(panel);
        }
        else if (e.Button == MouseButtons.Right)
        {
            mDragging = false;
            StopRubberBanding();
            if (mExternalMoveOperation == true)
            {
                TearDownTool((Panel)sender);
            }
        }
    }
}

private void HandleKeyUp(object        sender,
                         KeyEventArgs e)
{
    // Escape cancels without moving the point; during an external move it also releases the panel.
    if ((IsSelected() == true) ||
        (mExternalMoveOperation == true))
    {
        if (e.KeyCode == Keys.Escape)
        {
            mDragging = false;
            StopRubberBanding();
            if (mExternalMoveOperation == true)
            {
                TearDownTool((Panel)sender);
            }
        }
        }
    }

/// <summary>
/// Starts a move handed on from the map's context menu: the tool takes the panel over and the
/// move ends with the next click (left drops the point, right cancels).
/// </summary>
public void MovePointFromExternalTool(Panel aControl, MouseEventArgs aArgs)
{
    // SetUpTool clears mExternalMoveOperation, so the flag has to be set after it.
    SetUpTool(aControl);
    mExternalMoveOperation = true;
    MoveSelection(aControl, aArgs);
    // With nothing under the mouse to move, the external operation ends at once.
    if (mDragging == false)
    {
        TearDownTool(aControl);
    }
}

/// <summary>
/// While dragging the shadow follows the mouse; otherwise the move line of the point under the
/// mouse, if any, is shown.
/// </summary>
unsafe private void HandleMouseMove(object         sender,
                                    MouseEventArgs e)
{
    Panel panel = (Panel)sender;
    // While dragging, only the shadow is repositioned here; the rubber band is not touched.
    if (mDragging == true)
    {
        OverlayIntf_t dragShadow = mDragShadow;
        if (dragShadow != null) dragShadow.Position(e.Location);
        return;
    }
    if ((IsSelected() == false) || (IsInhibited(panel) == true))
    {
        return;
    }
    ToolTarget_t target = mTargets[panel];
    geo.Position_t vSearch;
    Module1.ScreenToPosition(target.NearestSearch, e.X, e.Y, &vSearch);
    App.Core.MoveLineResult vResult = default(App.Core.MoveLineResult);
    App.Core.MoveLineResult* result = mFeatureMovePoint.MoveLine(&vResult, &vSearch, target);
    // A found point shows its move line; otherwise any line still shown is hidden, so no stale
    // line stays on screen.
    if (result->mFound != 0)
    {
        ShowMoveLine(&result->mLine, panel);
    }
    else
    {
        HideMoveLine();
    }
}

/// <summary>
/// Picks up the point under the mouse: it is kept as the drag start, its shadow is shown and a
/// rubber band runs from its neighbours to the mouse.
/// </summary>
unsafe private void MoveSelection(Panel aControl, MouseEventArgs aArgs)
{
    ToolTarget_t target = mTargets[aControl];
    geo.Position_t vSearch;
    Module1.ScreenToPosition(target.NearestSearch, aArgs.X, aArgs.Y, &vSearch);
    App.Core.MoveLineResult vResult = default(App.Core.MoveLineResult);
    App.Core.MoveLineResult* result = mFeatureMovePoint.MoveLine(&vResult, &vSearch, target);
    // If nothing is under the mouse, the state is left as it was and mDragging stays false, which
    // is what MovePointFromExternalTool checks.
    if (result->mFound == 0)
    {
        return;
    }
    // The found position is copied into an 8-byte native buffer kept in mLastPosition.
    geo.Position_t* position = (geo.Position_t*)Module1.@new(8);
    *position = result->mPosition;
    mLastPosition.Reset(position);
    mDragging = true;
    // The hover move line is removed before the drag feedback appears.
    HideMoveLine();
    ShowShadow(aArgs.Location, target);
    StopRubberBanding();
    // The band is built from the picked position, gets the move line's points as vias, and then
    // follows the mouse.
    mRubberBand = target.Overlay.CreateRubberBand(position, 2);
    mRubberBand.AddVias(&result->mLine);
    mRubberBand.TrackMouseMovement(true);
}

/// <summary>
/// Drops the picked point at the map position under the mouse.
/// </summary>
unsafe private void MovePoint(Panel aControl, MouseEventArgs aArgs)
{
    // With no stored point, nothing is sent to the worker.
    geo.Position_t* oldPosition = PositionHandle.op_PointerDereference(mLastPosition);
    if (oldPosition == null)
    {
        return;
    }
    ToolTarget_t target = mTargets[aControl];
    geo.Position_t vNew;
    Module1.ScreenToPosition(target.NearestSearch, aArgs.X, aArgs.Y, &vNew);
    mFeatureMovePoint.MovePoint(oldPosition, &vNew, target);
    mLastPosition.Reset(null);
}

private void StopRubberBanding()
{
    // Tracking is switched off before disposal, and the field is cleared so a second call does
    // nothing; a band that is not IDisposable is only dropped.
    RubberBandIntf_t rubberBand = mRubberBand;
    if (rubberBand != null) 
    {
        rubberBand.TrackMouseMovement(false);
        IDisposable rubberBandDisposable = rubberBand as IDisposable;
        if (rubberBandDisposable != null)
            rubberBandDisposable.Dispose();
        mRubberBand = null;
    }
}

/// <summary>
/// Private methods
/// </summary>

unsafe private void ShowMoveLine(geo.Polyline_t *aPolyline, Panel aControl)
{
    // Any earlier move line is disposed first, so at most one is held.
    HideMoveLine();
    ToolTarget_t target = mTargets[aControl];
    // Reads the polyline's first position pointer at byte offset 4 of the native struct (a 32-bit
    // address, as the other polyline readers take it); this depends on the native layout staying
    // the same.
    geo.Position_t* firstPosition = (geo.Position_t*)(*(int*)((byte*)aPolyline + 4));
    RubberBandIntf_t moveLine = target.Overlay.CreateRubberBand(firstPosition, 10);
    mMoveLine = moveLine;
    // The move line stays fixed; only the drag rubber band follows the mouse.
    moveLine.TrackMouseMovement(false);
    mMoveLine.AddVias(aPolyline);
}

private void HideMoveLine()
{
    RubberBandIntf_t moveLine = mMoveLine;
    if (moveLine != null)
    {
        IDisposable moveLineDisposable = moveLine as IDisposable;
        if (moveLineDisposable != null)
            moveLineDisposable.Dispose();
        mMoveLine = null;
    }
}

unsafe private void ShowShadow(Point aPoint,
                                ToolTarget_t aTarget)
{
    // Any earlier shadow is removed first; if the worker returns no drag image, mDragShadow stays
    // null and no shadow appears.
    HideShadow();

    gdi.DibSection_t* dragImage = mFeatureMovePoint.DragImage(PositionHandle.op_PointerDereference(mLastPosition), aTarget);
    if (dragImage != null)
        mDragShadow = aTarget.Overlay.CreateOverlay(aPoint, dragImage);
}

private void HideShadow()
{
    OverlayIntf_t dragShadow = mDragShadow;
    if (dragShadow != null)
    {
        IDisposable dragShadowDisposable = dragShadow as IDisposable;
        if (dragShadowDisposable != null)
            dragShadowDisposable.Dispose();

        mDragShadow = null;
    }
}
/// <summary>
/// Moves the point, then releases the panel, in the same order as the left-click path of an
/// external move.
/// </summary>
private void ConductMovePointOperation(    Panel       aControl,
                                            MouseEventArgs    aArgs)
{
    MovePoint(aControl, aArgs);
    TearDownTool(aControl);
}

/// <summary>
/// Ends a drag without moving the point.
/// </summary>
private void CompleteMoveOperation()
{
    mDragging = false;
    HideShadow();
    StopRubberBanding();
}

private void SetUpTool(                   Panel       aControl)
{
    // Clears the same state Select does, then takes over the panel by setting the cursor and
    // attaching the handlers.
    mExternalMoveOperation = false;
    mDragging = false;
    HideShadow();
    StopRubberBanding();
    mFeatureMovePoint.Select();
    SetCursor(aControl);
    RegisterHandlers(aControl);
}

private void TearDownTool(                   Panel       aControl)
{
    mExternalMoveOperation = false;
    mDragging = false;
    HideShadow();
    StopRubberBanding();
    mFeatureMovePoint.Deselect();
    // The cursor goes back to the default cursor, not to the cursor of whatever tool was active
    // before.
    aControl.Cursor = Cursors.Default;
    UnregisterHandlers(aControl);
    // Raised last, after the handlers have been removed from the panel.
    OnMovePointComplete();
}

protected override void Dispose(bool disposing)
{
    if (disposing)
    {
        // mLastPosition is disposed in a finally block, so it is released even if base disposal
        // throws.
        try
        {
            base.Dispose(true);
        }
        finally
        {
            ((IDisposable)mLastPosition).Dispose();
        }
    }
    else
    {
        base.Dispose(false);
    }
}
}
}
