/*
 * A map tool that builds a feature click by click through mFeatureInsert. A press records the map
 * position, and the release starts the feature there or adds that point. After each point a marker
 * is placed and a rubber band, or a single rubber polyline for draggable features, restarts from
 * the new point. Before drawing starts, moves show an insert line; while drawing, moves update the
 * length, and hover timer ticks show tooltips. Escape, a failed add or AbortDrawing end the
 * feature. A deselect made while drawing is put off through mPendingDeselect until the drawing
 * ends or the tool is picked again. An insert from the map menu registers the handlers itself and
 * tears them down after one feature.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using App.Core;
using NativeInterop;
using geo;

namespace bc
{
  partial class FeatureInsertTool_t : PanningTool_t, FeatureDrawingUpdateIntf_t
  {
    #region Public Members

    public event EventHandler InsertComplete;

    protected void raise_InsertComplete(object value0, EventArgs value1)
    {
      // The handler is copied first, so an unsubscribe made between the test and the call cannot
      // make the call fail.
      EventHandler handler = InsertComplete;
      if (handler != null)
      {
        handler(value0, value1);
      }
    }


    public unsafe void ReAnchor(Position_t* aPosition, AnchorHandle* aEndAnchor)
    {
      // A rubber polyline exists only for draggable features. When there is one and popup lists
      // are in use, the popup list for its panel is rebuilt before the polyline goes.
      if(null != mRubberPolyline)
      {
        if(mFeatureInsert.SupportsDragging() && !mFeatureInsert.DisplayAnnotatedRubberBand() && mFeatureInsert.DisplayPopupList())
        {
          this.CreatePopupList(mTargets[mRubberPolylineControl]);
        }

        DestroyRubberPolyline();    // Clean up these jit objects.
      }
      DestroyRubberBand();          // Clean up these jit objects.


      // Only a started feature gets new bands. mEndPosition, its current pointer and the new end
      // anchor are passed to utility.UC.Update. CreateRubberBand then anchors each band's end at
      // mEndPosition while it holds a pointer.
      if(mStarted)
      {
        utility.UC.Update(mEndPosition, NativeInterop.NativePointerHolder.op_PointerDereference(mEndPosition), aEndAnchor);
        this.CreateRubberBand(aPosition);
      }
    }

    public void BeginTrackFromExternalTool(Panel aControl, MouseEventArgs aArgs)
    {
      if(this.IsSelected())
      {
        // The down and up logic run in this order because the up logic returns early unless the
        // down logic has set mHaveMouseDown.
        mActiveControl = aControl;
        this.PerformInsertMouseDownLogic(aControl, aArgs);
        this.PerformInsertMouseUpLogic(aControl, aArgs);
      }
    }
    #endregion


    #region Internal Members

    // 
    // PanningTool_t Members
    // 

    public override void Select()
    {
      // The base selection runs first, then the feature is selected or a deferred deselect is
      // undone.
      base.Select();
      SetSelectionBehavior();
    }

    public override void Deselect()
    {
      base.Deselect();
      SetDeselectionBehavior();
    }

    #endregion


    #region Virtual Functions

    public virtual unsafe void AbortDrawing()
    {
      if(null != mRubberPolyline)
      {
        // The popup list of the polyline's panel is rebuilt before the polyline is destroyed,
        // under the same conditions as in ReAnchor.
        if(mFeatureInsert.SupportsDragging() && !mFeatureInsert.DisplayAnnotatedRubberBand() && mFeatureInsert.DisplayPopupList())
        {
          this.CreatePopupList(mTargets[mRubberPolylineControl]);
        }

        this.DestroyRubberPolyline();
      }
      else
      {
        this.DestroyRubberBand();
      }

      // A started feature is finished before the end anchor is released.
      if(mStarted)
      {
        Finish();
      }

      utility.UC.DeleteUser(mEndPosition);
      
      // A deselect that was put off while the feature was being drawn takes effect here, once
      // drawing has ended.
      if(mPendingDeselect)
      {
        mFeatureInsert.Deselect();
        mPendingDeselect = false;
      }
      Module1.GetDrawingManager().FinishDrawing();
    }

    #endregion

    #region PanningTool_t Overridden Protected Functions

    protected override void RegisterHandlers(Panel aControl)
    {
      base.RegisterHandlers(aControl);

      aControl.MouseEnter += new EventHandler(this.HandleMouseEnter);
      aControl.MouseLeave += new EventHandler(this.HandleMouseLeave);
      aControl.MouseMove += new MouseEventHandler(this.HandleMouseMove);
      aControl.MouseDown += new MouseEventHandler(this.HandleMouseDown);
      aControl.MouseUp += new MouseEventHandler(this.HandleMouseUp);
      aControl.DoubleClick += new EventHandler(this.HandleDoubleClick);
      aControl.KeyUp += new KeyEventHandler(this.HandleKeyUp);
      aControl.LostFocus += new EventHandler(this.HandleLostFocus);

      // The hover timer's tick is subscribed once for each registered panel and removed in the
      // same way in UnregisterHandlers.
      mHoverTimer.HoverTimerTick += new EventHandler(this.HandleTimerTick);
    }

    protected override void UnregisterHandlers(Panel aControl)
    {
      base.UnregisterHandlers(aControl);

      aControl.MouseEnter -= new EventHandler(this.HandleMouseEnter);
      aControl.MouseLeave -= new EventHandler(this.HandleMouseLeave);
      aControl.MouseMove -= new MouseEventHandler(this.HandleMouseMove);
      aControl.MouseDown -= new MouseEventHandler(this.HandleMouseDown);
      aControl.MouseUp -= new MouseEventHandler(this.HandleMouseUp);
      aControl.DoubleClick -= new EventHandler(this.HandleDoubleClick);
      aControl.KeyUp -= new KeyEventHandler(this.HandleKeyUp);
      aControl.LostFocus -= new EventHandler(this.HandleLostFocus);

      mHoverTimer.HoverTimerTick -= new EventHandler(this.HandleTimerTick);
    }

    protected override void SetCursor(Panel aControl)
    {
      aControl.Cursor = Module1.GetCursorFactory().FeatureInsertTool();
    }

    #endregion

    #region Private Members

    #region Global Event Handlers

    private void HandleMouseEnter(object sender, EventArgs e)
    {
      Panel control = (Panel)sender;

      this.SetCursor(control);
      // Entering a panel clears the context-menu flag, so mouse moves are handled again.
      mContextMenuIsOpen = false;

      if(mRubberBands.ContainsKey(control))
      {
        mRubberBands[control].TrackMouseMovement(true);
      }
    }

    private void HandleMouseLeave(object sender, EventArgs e)
    {
      Panel control = (Panel)sender;

      // During an insert from the map menu, the bands keep following the mouse and the hover state
      // is kept, even outside the panel.
      if(!mExternalInsertOperation)
      {
        if(mRubberBands.ContainsKey(control))
        {
          mRubberBands[control].TrackMouseMovement(false);
        }

        RemoveToolTip(control);
        mHoverTimer.GoDormant();
      }
    }

    private void HandleMouseUp(object sender, MouseEventArgs e)
    {
      Panel control = (Panel)sender;

      if((mExternalInsertOperation || IsSelected()) && (!IsInhibited(control)) && (e.Button == MouseButtons.Left))
      {
        this.PerformInsertMouseUpLogic(control, e);

        // In an insert from the map menu, the first release that starts the feature ends it at
        // once. Finish tears down the tool and raises InsertComplete, and AbortDrawing clears the
        // visuals.
        if(mStarted && mExternalInsertOperation)
        {
          this.Finish();
          AbortDrawing();
        }
      }
    }

    private void HandleDoubleClick(object sender, EventArgs e)
    {
      Panel control = (Panel)sender;

      if ((mExternalInsertOperation || IsSelected()) && !IsInhibited(control))
      {
        // mHaveMouseDown is cleared so that a release still pending after the double click adds no
        // further point.
        mHaveMouseDown = false;
        this.CompleteDrawing();

        RemoveToolTip(control);
        mHoverTimer.GoDormant();
        // The hover box restarts at the current mouse position, converted to the panel's client
        // coordinates.
        Point screen_point = Control.MousePosition;
        Point source_point = control.PointToClient(screen_point);
        mHoverTimer.CreateHoverBox(source_point.X, source_point.Y);
      }
    }

    private void HandleKeyUp(object sender, KeyEventArgs e)
    {
      if(mExternalInsertOperation || IsSelected())
      {
        if(Keys.Escape == e.KeyCode)
        {
          if(mStarted)
          {
            Finish();
          }
          AbortDrawing();
        }
      }
    }

    private void HandleLostFocus(object sender, EventArgs e)
    {
      IsSelected();
    }

    private void HandleTimerTick(object sender, EventArgs e)
    {
      // The timer is stopped before deciding, so each tick makes one decision. mActiveControl must
      // have been set by an earlier move or press.
      mHoverTimer.StopTimer();
      Point current_mouse_pos = Control.MousePosition;
      Point active_control_mouse_position = mActiveControl.PointToClient(current_mouse_pos);

      // If the mouse has left the current hover box, a new box starts at the mouse position. If it
      // stayed, the tooltip for that spot is shown.
      if(mHoverTimer.NeedNewHoverBox(active_control_mouse_position))
      {
        mHoverTimer.CreateHoverBox(active_control_mouse_position.X, active_control_mouse_position.Y);
      }
      else
      {
        this.DisplayNearestResultsTooltip(mActiveControl);
      }
    }

    #endregion
    #region Marker Management

    private unsafe void CreateRubberBand(Position_t* aPosition)
    {
      // One band is made for each target panel, replacing that panel's entry in mRubberBands.
      foreach(Panel control in mTargets.Keys)
      {
        Tool_t.ToolTarget_t target = mTargets[control];
        RubberBandIntf_t rb;
        if(mFeatureInsert.DisplayAnnotatedRubberBand())
        {
          rb = target.Overlay.CreateAnnotatedRubberBand(aPosition, 2);
        }
        else
        {
          rb = target.Overlay.CreateRubberBand(aPosition, 2);
        }

        // The band's end is anchored only while mEndPosition holds a pointer, which ReAnchor sets.
        if(null != NativeInterop.NativePointerHolder.op_PointerDereference(mEndPosition))
        {
          Position_t* temp = utility.UC.operator_Position(mEndPosition);
          rb.AnchorEnd(temp);
        }

        mRubberBands[control] = rb;
      }
    }

    private unsafe void CreateRubberPolyline(Position_t* aPosition, Panel aControl)
    {
      // Only one rubber polyline exists at a time, on one panel. The old one is disposed before
      // the new one is made at the current position.
      if(mRubberPolyline != null)      // Delete old one first, we allocate a new one under the current mouse position.
      {
        IDisposable disposable = mRubberPolyline as IDisposable;
        if(disposable != null)
        {
          disposable.Dispose();
        }

        mRubberPolyline = null;
        mRubberPolylineControl = null;
      }

      // The panel gets the focus so that its key events, such as Escape in HandleKeyUp, reach this
      // tool.
      aControl.Focus();
      mRubberPolylineControl = aControl;
      Tool_t.ToolTarget_t target = mTargets[aControl];

      mRubberPolyline = target.Overlay.CreateRubberPolyline(aPosition, 2);

      if(null != NativeInterop.NativePointerHolder.op_PointerDereference(mEndPosition))
      {
        Position_t* temp = utility.UC.operator_Position(mEndPosition);
        mRubberPolyline.AnchorEnd(temp);
      }
    }

    private void DestroyRubberPolyline()
    {
      if(null != mRubberPolyline)
      {
        IDisposable disposable = mRubberPolyline as IDisposable;
        if(disposable != null)
        {
          disposable.Dispose();
        }

        mRubberPolyline = null;
        mRubberPolylineControl = null;
      }
    }

    private void DestroyInsertLine()
    {
      if(null != mInsertLine)
      {
        IDisposable disposable = mInsertLine as IDisposable;
        if(disposable != null)
        {
          disposable.Dispose();
        }

        mInsertLine = null;
      }
    }

    private unsafe void CreateOverlayMarker(Position_t* aPoint, Tool_t.ToolTarget_t aTarget)
    {
      WorldOverlayIntf_t overlay = aTarget.Overlay.CreateWorldOverlay(aPoint, MarkerStyle.op_PointerDereference(mMarker));
      mOverlays.Add(overlay);
    }

    private void RemoveOverlayMarker()
    {
      Cli.Infrastructure.Collections.Erase(mOverlays);
    }

    #endregion

    private unsafe void UpdateLength(Position_t* aEndPoint, RubberBandIntf_t aRubberBand)
    {
      // mDistance becomes the path length along the band's via points to the position under the
      // mouse.
      mDistance = Module1.GetPathLength(aRubberBand.ViaPoints(), aEndPoint);
    }

    #region Tooltip management

    private void RemoveToolTip(Panel aControl)
    {
      if(null != aControl)
      {
        if(mTooltips.ContainsKey(aControl))
        {
          if(null != mTooltips[aControl])
          {
            IDisposable disposable = mTooltips[aControl] as IDisposable;
            if(disposable != null)
            {
              disposable.Dispose();
            }

            // The entry is set to null rather than removed, so the panel key stays in mTooltips.
            mTooltips[aControl] = null;
          }
        }
      }
    }

    #endregion

    #region Support functions


    private void SetUpTool(Panel aControl)
    {
      SetSelectionBehavior();
      RegisterHandlers(aControl);
    }

    private void TearDownTool(Panel aControl)
    {
      SetDeselectionBehavior();
      UnregisterHandlers(aControl);
      // InsertComplete is raised after the handlers are removed, so listeners see the tool already
      // detached from the panel.
      if(InsertComplete != null)
      {
        InsertComplete(this, new EventArgs());
      }
    }

    private void SetSelectionBehavior()
    {
      mExternalInsertOperation = false;
      mContextMenuIsOpen = false;
      // After a deselect that was put off, the bands are reactivated and the feature stays
      // selected without a second Select.
      if (mPendingDeselect)
      {
        foreach(RubberBandIntf_t input in mRubberBands.Values)
        {
          input.Active(true);
        }
        mPendingDeselect = false;
      }
      else
      {
        mFeatureInsert.Select();  // Just deselected, not in process of deselecting.
      }

      if(!mFeatureInsert.DisplayAnnotatedRubberBand() && mFeatureInsert.DisplayPopupList())
      {
        foreach(Tool_t.ToolTarget_t target in this.mTargets.Values)
        {
          this.CreatePopupList(target);
        }
      }
    }

    private void Finish()
    {
      mFeatureInsert.Finish();
      mStarted = false;
      StatusLabelController_t.Instance.FinishDrawing();
      if(mExternalInsertOperation)
      {
        TearDownTool(mActiveControl);
      }
    }

    #endregion

    #endregion

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool aDisposing)
    {
      // The nested finally blocks make the base disposal, then the marker, the end position and
      // the start position disposals run even if an earlier step throws.
      if(aDisposing)
      {
        try
        {
          this.DeleteLocal();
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
              mMarker.Dispose();
            }
            finally
            {
              try
              {
                mEndPosition.Dispose();
              }
              finally
              {
                mStartPosition.Dispose();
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


    #region Mouse and drawing

    /// <summary>
    /// Starts one insert handed on from the map's context menu: the tool takes the panel over,
    /// the click inserts at its position and the insert completes with the first feature.
    /// </summary>
    public void InsertFromExternalTool(Panel aControl, MouseEventArgs aArgs)
    {
      // The handlers are registered on the panel first, because the tool need not be selected for
      // an insert from the map menu.
      SetUpTool(aControl);
      mExternalInsertOperation = true;
      mActiveControl = aControl;
      // The move runs before the click so that mActiveControl, the last mouse position and
      // mCanInsert match the click position.
      this.HandleMouseMove(aControl, aArgs);
      this.PerformInsertMouseDownLogic(aControl, aArgs);
      this.PerformInsertMouseUpLogic(aControl, aArgs);
      // If the click did not start a feature, the tool is torn down at once, so InsertComplete is
      // still raised.
      if(!mStarted)
      {
        TearDownTool(aControl);
      }
    }

    /// <summary>
    /// Before drawing starts, shows the insert line where the feature can take points under the
    /// mouse; while drawing, keeps the length to the mouse. The hover box restarts either way.
    /// </summary>
    private unsafe void HandleMouseMove(object sender, MouseEventArgs e)
    {
      Panel control = (Panel)sender;
      // Moves are ignored while the tool is neither selected nor handling an insert from the map
      // menu, while the panel is inhibited and while the context menu is open.
      if(!(mExternalInsertOperation || IsSelected()) || IsInhibited(control) || mContextMenuIsOpen)
      {
        return;
      }
      mActiveControl = control;
      mLastMousePosition = e.Location;
      Tool_t.ToolTarget_t target = mTargets[control];
      Position_t vSearch;
      Module1.ScreenToPosition(target.NearestSearch, e.X, e.Y, &vSearch);
      if(mStarted)
      {
        if(mRubberBands.ContainsKey(control))
        {
          UpdateLength(&vSearch, mRubberBands[control]);
        }
      }
      else
      {
        DestroyInsertLine();
        Polyline_t vInsertLine = default(Polyline_t);
        // The insert line is rebuilt on every move before drawing starts. CanInsert fills
        // vInsertLine with the points the feature can take under the mouse.
        mCanInsert = mFeatureInsert.CanInsert(&vSearch, &vInsertLine, target);
        Standard.NativePositionVector* vertices = (Standard.NativePositionVector*)((byte*)&vInsertLine + 4);
        // The position count is the byte gap between the vector's two stored pointers shifted
        // right by 3. For example, pointers 1000 and 1016 give 16 >> 3 = 2 positions. A line needs
        // at least two positions before a band is drawn along it.
        if(mCanInsert && (uint)((*((int*)vertices + 1) - *(int*)vertices) >> 3) >= 2)
        {
          mInsertLine = target.Overlay.CreateRubberBand((Position_t*)(*(int*)vertices), 2);
          mInsertLine.TrackMouseMovement(false);
          mInsertLine.AddVias(&vInsertLine);
        }
      }
      RemoveToolTip(control);
      // The tooltip is removed and the hover box restarted on every handled move, so a tooltip
      // appears only after the mouse rests.
      mHoverTimer.CreateHoverBox(e.X, e.Y);
    }

    private void HandleMouseDown(object sender, MouseEventArgs e)
    {
      Panel control = (Panel)sender;
      if((mExternalInsertOperation || IsSelected()) && !IsInhibited(control) && (e.Button == MouseButtons.Left))
      {
        this.PerformInsertMouseDownLogic(control, e);
      }
    }

    /// <summary>
    /// Keeps the map position of the press; the release inserts there. Before drawing starts,
    /// whether the feature can take points there is worked out at the press, as a move does (a
    /// click handed on from the map's menu comes with no move).
    /// </summary>
    private unsafe void PerformInsertMouseDownLogic(Panel aControl, MouseEventArgs aArgs)
    {
      mActiveControl = aControl;
      mHaveMouseDown = true;
      // The press position is allocated natively, and mStartPosition keeps it until the release
      // reads it back.
      Position_t* vPosition = (Position_t*)Module1.@new(8);
      Module1.ScreenToPosition(mTargets[aControl].NearestSearch, aArgs.X, aArgs.Y, vPosition);
      mStartPosition.Reset((App.Core.AnchorHandle*)vPosition);
      // Before drawing starts, mCanInsert is recomputed here, because a click from the map menu
      // may arrive without a preceding move.
      if(!mStarted)
      {
        Polyline_t vInsertLine = default(Polyline_t);
        mCanInsert = mFeatureInsert.CanInsert(vPosition, &vInsertLine, mTargets[aControl]);
      }
    }

    /// <summary>
    /// The first click starts the feature where it can take points; later clicks add the point
    /// under the mouse. The rubber band then starts again from the new point.
    /// </summary>
    private unsafe void PerformInsertMouseUpLogic(Panel aControl, MouseEventArgs aArgs)
    {
      // A release without a recorded press does nothing. The flag is cleared so one press inserts
      // at most one point.
      if(!mHaveMouseDown)
      {
        return;
      }
      mHaveMouseDown = false;
      // The point inserted is the press position, not the release position.
      Position_t* vPosition = utility.UC.operator_Position(mStartPosition);
      if(null == vPosition)
      {
        return;
      }
      Tool_t.ToolTarget_t target = mTargets[aControl];
      Polyline_t vPoints = default(Polyline_t);
      Module1.AppendPolylinePosition(&vPoints, vPosition);
      if(!mStarted)
      {
        // The first point starts the feature only where mCanInsert was set. Once the feature
        // starts, the insert line and popup lists are removed.
        if(!mCanInsert)
        {
          return;
        }
        mStarted = mFeatureInsert.Start(&vPoints, target, null);
        if(!mStarted)
        {
          return;
        }
        StatusLabelController_t.Instance.StartDrawing();
        DestroyInsertLine();
        DestroyPopupLists();
      }
      else if(!mFeatureInsert.AddPoints(&vPoints, target, null) || !mFeatureInsert.CanContinueAdding())
      {
        // A point the feature rejects, or a feature that can take no more points, ends the
        // drawing.
        Finish();
        AbortDrawing();
        return;
      }
      CreateOverlayMarker(vPosition, target);
      DestroyRubberBand();
      // Draggable features without annotation get a single rubber polyline on this panel. All
      // other features get a band on every target panel.
      if(mFeatureInsert.SupportsDragging() && !mFeatureInsert.DisplayAnnotatedRubberBand())
      {
        CreateRubberPolyline(vPosition, aControl);
      }
      else
      {
        CreateRubberBand(vPosition);
      }
    }

    /// <summary>
    /// Shows the feature's tooltip for the map position under the mouse in the panel.
    /// </summary>
    private unsafe void DisplayNearestResultsTooltip(Panel aControl)
    {
      // Ticks for a panel that is missing or not a target are ignored.
      if(null == aControl || !mTargets.ContainsKey(aControl))
      {
        return;
      }
      RemoveToolTip(aControl);
      Position_t vPosition;
      // The position comes from the mouse point stored by the last handled move.
      Module1.ScreenToPosition(mTargets[aControl].NearestSearch, mLastMousePosition.X, mLastMousePosition.Y, &vPosition);
      mTooltips[aControl] = mFeatureInsert.CreateTooltip(&vPosition, mTargets[aControl]);
    }

    /// <summary>
    /// The panel's popup list of map items under the mouse; an earlier list of the panel is
    /// disposed first.
    /// </summary>
    private void CreatePopupList(Tool_t.ToolTarget_t aTarget)
    {
      // The new list is initialized before the panel's earlier list is disposed, and then it
      // replaces that list.
      PopupList_t popupList = new PopupList_t(aTarget);
      popupList.Initialize();
      if(mPopupLists.ContainsKey(aTarget.Control) && null != mPopupLists[aTarget.Control])
      {
        mPopupLists[aTarget.Control].Dispose();
      }
      mPopupLists[aTarget.Control] = popupList;
    }

    private void DestroyPopupLists()
    {
      // Every list is disposed before the dictionary is cleared, so none is disposed twice.
      foreach(PopupList_t popupList in mPopupLists.Values)
      {
        if(null != popupList)
        {
          popupList.Dispose();
        }
      }
      mPopupLists.Clear();
    }

    public override void CancelRubberBanding()
    {
      DestroyRubberBand();
    }

    private void DestroyRubberBand()
    {
      foreach(RubberBandIntf_t rubberBand in mRubberBands.Values)
      {
        IDisposable disposable = rubberBand as IDisposable;
        if(disposable != null)
        {
          disposable.Dispose();
        }
      }
      mRubberBands.Clear();
    }

    /// <summary>
    /// While a feature is being drawn the deselect is put off (the bands go inactive) until the
    /// drawing ends; otherwise the feature is deselected and the tool's visuals go.
    /// </summary>
    private void SetDeselectionBehavior()
    {
      // While a feature is being drawn, its bands go inactive and the deselect waits.
      // SetSelectionBehavior or AbortDrawing resolves it later.
      if(mStarted)
      {
        foreach(RubberBandIntf_t input in mRubberBands.Values)
        {
          input.Active(false);
        }
        mPendingDeselect = true;
      }
      else
      {
        mFeatureInsert.Deselect();
      }
      DestroyInsertLine();
      DestroyPopupLists();
      // The keys are copied because RemoveToolTip writes into mTooltips, and changing a dictionary
      // while enumerating its keys throws.
      foreach(Panel control in new List<Panel>(mTooltips.Keys))
      {
        RemoveToolTip(control);
      }
      mHoverTimer.GoDormant();
    }

    /// <summary>
    /// The tool's own visuals are disposed first, then the hover timer.
    /// </summary>
    private void DeleteLocal()
    {
      DestroyRubberPolyline();
      DestroyRubberBand();
      DestroyInsertLine();
      DestroyPopupLists();
      RemoveOverlayMarker();
      mHoverTimer.Dispose();
    }

    #endregion

    #region Private Data

    private Dictionary<Panel, PopupList_t> mPopupLists;
    private Dictionary<Panel, RubberBandIntf_t> mRubberBands;
    private Dictionary<Panel, MapTooltipIntf_t> mTooltips;

    private RubberPolylineIntf_t mRubberPolyline;
    private Panel mRubberPolylineControl;
    private RubberBandIntf_t mInsertLine;

    /// <summary>
    /// Set when a deselect arrives while a feature is being drawn. Cleared on reselect or in
    /// AbortDrawing.
    /// </summary>
    private bool mPendingDeselect;
    private bool mHaveMouseDown;
    /// <summary>
    /// Set when the feature can take points at the last move or press position. It gates starting a
    /// feature.
    /// </summary>
    private bool mCanInsert;
    /// <summary>
    /// True from a successful Start until Finish.
    /// </summary>
    private bool mStarted;
    /// <summary>
    /// True during an insert handed over from the map menu, which lets the handlers run while the
    /// tool is not selected.
    /// </summary>
    private bool mExternalInsertOperation;
    private bool mContextMenuIsOpen;

    /// <summary>
    /// Holds the press position until the release inserts it.
    /// </summary>
    private readonly NativeInterop.NativePointerHolder mStartPosition;
    /// <summary>
    /// Holds the end anchor that ReAnchor sets, at which new bands end.
    /// </summary>
    private readonly NativeInterop.NativePointerHolder mEndPosition;

    FeatureInsertIntf_t mFeatureInsert;
    private Point mLastMousePosition;
    private List<WorldOverlayIntf_t> mOverlays;
    private readonly MarkerStyle mMarker;

    private double mDistance;
    private string mBearing;

    Panel mActiveControl;
    HoverTimer_t mHoverTimer;

    #endregion
  }
}
