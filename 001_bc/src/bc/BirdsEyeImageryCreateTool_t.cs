/*
 * A map tool that lets the user drag out a rectangular area on one or more map panels. A left
 * press records the start position in mPreviousPoint and draws a marquee on the pressed panel.
 * Each move redraws that panel's marquee from the start to the mouse and raises
 * SelectionAreaChanged. The release draws the final box on every target panel and raises
 * SelectionAreaFinished. Marquees and popup lists are kept per panel in dictionaries.
 * RegisterHandlers and UnregisterHandlers add and remove them, and disposal clears them. Enable
 * and Disable switch the whole gesture on and off through mEnabled and the two dragging flags.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NativeInterop;
using geo;

namespace bc
{
  partial class BirdsEyeImageryCreateTool_t : PanningTool_t, BirdsEyeImageryToolIntf_t
  {
    /// <summary>
    /// The tool starts enabled with dragging allowed in both directions and no press in progress.
    /// The cursor comes from the shared cursor factory.
    /// </summary>
    public BirdsEyeImageryCreateTool_t()
    {
      mEnabled = true;
      mAllowDraggingHorizontal = true;
      mAllowDraggingVertical = true;
      mLButtonDown = false;
      mMoving = false;
      mMarquees = new Dictionary<Panel, PersistentMarqueeIntf_t>();
      mPopupLists = new Dictionary<Panel, PopupList_t>();
      mToolCursor = Module1.GetCursorFactory().BirdsEyeImageryToolCreate();
      mPreviousPoint = new PositionHandle();
    }

    #region Public members

    public virtual event AreaChangedHandler_t SelectionAreaChanged;

    protected virtual unsafe void raise_SelectionAreaChanged(Region_t* value0)
    {
      // The handler is copied first, so a listener that unsubscribes between the null test and the
      // call cannot make the call fail.
      AreaChangedHandler_t temp = SelectionAreaChanged;
      if(null != temp)
      {
        temp(value0);
      }
    }

    public virtual event AreaChangedHandler_t SelectionAreaFinished;

    protected virtual unsafe void raise_SelectionAreaFinished(Region_t* value0)
    {
      AreaChangedHandler_t temp = SelectionAreaFinished;
      if(null != temp)
      {
        temp(value0);
      }
    }

    public virtual event AreaChangedHandler_t SelectionAreaStarted;

    protected virtual unsafe void raise_SelectionAreaStarted(Region_t* value0)
    {
      AreaChangedHandler_t temp = SelectionAreaStarted;
      if(null != temp)
      {
        temp(value0);
      }
    }

    #endregion


    #region Private members

    private unsafe void SetBoundingBox(Position_t* aStartPoint, Position_t* aEndPoint)
    {
      // This overload redraws the box on every target panel. It is used on release, so all views
      // show the finished area.
      foreach(Panel control in mTargets.Keys)
      {
        if(null != control)
        {
          this.CreateNewMarquee(aStartPoint, aEndPoint, control);
        }
      }
    }

    private unsafe void SetBoundingBox(Position_t* aStartPoint, Position_t* aEndPoint, Panel aControl)
    {
      if(null != aControl)
      {
        this.CreateNewMarquee(aStartPoint, aEndPoint, aControl);
      }
    }

    #endregion


    #region BirdsEyeImageryToolIntf_t Interface

    /// <summary>
    /// Clearing both dragging flags makes HandleMouseMove return early. Clearing mEnabled makes
    /// IsInhibited true, which blocks new presses.
    /// </summary>
    public void Disable()
    {
      mEnabled = false;
      mAllowDraggingHorizontal = false;
      mAllowDraggingVertical = false;
    }

    public void Enable()
    {
      mEnabled = true;
      mAllowDraggingHorizontal = true;
      mAllowDraggingVertical = true;
    }

    public void AbortDrawing()
    {
      // Each target panel gets the tool cursor back, and the marquee collection is handed to the
      // erase helper.
      foreach(Panel control in mTargets.Keys)
      {
        this.SetCursor(control);
      }

       Cli.Infrastructure.Collections.Erase(mMarquees);
    }

    #endregion
  
    // 
    // PanningTool_t Members
    // 

    public override bool IsInhibited(Control aControl)
    {
      // The tool counts as inhibited when the base class inhibits it or when Disable has been
      // called.
      return(base.IsInhibited(aControl) || !mEnabled);
    }

    protected override void RegisterHandlers(Panel aControl)
    {
      base.RegisterHandlers(aControl);

      // The handlers are added after the base registration. They pair with the removals in
      // UnregisterHandlers, which remove matching delegates because delegate equality compares the
      // target and the method.
      aControl.MouseDown += new MouseEventHandler(this.HandleMouseDown);
      aControl.MouseUp += new MouseEventHandler(this.HandleMouseUp);
      aControl.MouseMove += new MouseEventHandler(this.HandleMouseMove);
      aControl.MouseLeave += new EventHandler(this.HandleMouseLeave);

      // The new popup list is created and initialized before any earlier list for the panel is
      // disposed. A second registration of the same panel therefore replaces the list instead of
      // keeping two.
      PopupList_t popupList = new PopupList_t(mTargets[aControl]);
      popupList.Initialize();

      if (mPopupLists.ContainsKey(aControl))
      {
        IDisposable oldPopupList = mPopupLists[aControl];
        if (oldPopupList != null)
          oldPopupList.Dispose();
      }

      mPopupLists[aControl] = popupList;
    }

    protected override void UnregisterHandlers(Panel aControl)
    {
      base.UnregisterHandlers(aControl);

      aControl.MouseDown -= new MouseEventHandler(this.HandleMouseDown);
      aControl.MouseUp -= new MouseEventHandler(this.HandleMouseUp);
      aControl.MouseMove -= new MouseEventHandler(this.HandleMouseMove);
      aControl.MouseLeave -= new EventHandler(this.HandleMouseLeave);

      // The panel's popup list is disposed and its entry removed, so a later RegisterHandlers
      // starts from an empty slot.
      if (mPopupLists.ContainsKey(aControl))
      {
        IDisposable oldPopupList = mPopupLists[aControl];
        if(oldPopupList != null)
          oldPopupList.Dispose();
        mPopupLists.Remove(aControl);
      }
    }

    protected override void SetCursor(Panel aControl)
    {
      aControl.Cursor = mToolCursor;
    }

    /// <summary>
    /// The map position under the mouse, as the panel's nearest search finds it.
    /// </summary>
    private unsafe void PositionAt(Panel aControl, MouseEventArgs aArgs, Position_t* aPosition)
    {
      // The mouse coordinates are converted into a map position through the panel target's
      // nearest-search object. The result is written into the caller's buffer.
      Module1.ScreenToPosition(mTargets[aControl].NearestSearch, aArgs.X, aArgs.Y, aPosition);
    }

    /// <summary>
    /// The marquee's box on the panel as a region, handed to the area listeners for the call only.
    /// </summary>
    private unsafe void RaiseArea(Panel aControl, bool aFinished)
    {
      Box_t box;
      // The region is built from the panel's current marquee box. The marquee always exists here,
      // because a press or move has just created it through SetBoundingBox.
      Region_t* region = Module1.CreateBoxRegion(mMarquees[aControl].Box(&box));
      try
      {
        if(aFinished)
          raise_SelectionAreaFinished(region);
        else
          raise_SelectionAreaChanged(region);
      }
      finally
      {
        // The region is destroyed in a finally block, so listeners may use it only during the call
        // and must not keep it.
        Module1.DestroyBoxRegion(region);
      }
    }

    /// <summary>
    /// A left press on an enabled view starts a new area at the point under the mouse.
    /// </summary>
    private unsafe void HandleMouseDown(object aSender, MouseEventArgs aArgs)
    {
      Panel control = (Panel)aSender;
      // The press is ignored unless the tool is selected, the panel is not inhibited and the left
      // button is used.
      if(!IsSelected() || IsInhibited(control) || aArgs.Button != MouseButtons.Left)
        return;
      control.Focus();
      // The start position is allocated natively and then handed to mPreviousPoint, which keeps it
      // for the moves and the release that follow.
      Position_t* start = (Position_t*)Module1.@new(8u);
      this.PositionAt(control, aArgs, start);
      mPreviousPoint.Reset(start);
      mLButtonDown = true;
      mMoving = false;
      // SelectionAreaStarted is raised with a null region, because no area exists yet at the
      // press.
      raise_SelectionAreaStarted(null);
      // Start and end are the same point, so the first marquee is degenerate until the mouse
      // moves.
      this.SetBoundingBox(start, start, control);
    }

    /// <summary>
    /// While the button is down the area follows the mouse and the listeners see each change.
    /// </summary>
    private unsafe void HandleMouseMove(object aSender, MouseEventArgs aArgs)
    {
      Panel control = (Panel)aSender;
      // Moves without a press are ignored, and so are moves over panels the tool does not target.
      if(!mLButtonDown || !mTargets.ContainsKey(control))
        return;
      if(!mAllowDraggingHorizontal && !mAllowDraggingVertical)
        return;
      mMoving = true;
      Position_t end;
      this.PositionAt(control, aArgs, &end);
      // The box always spans from the press position to the current mouse position, not from the
      // previous move.
      this.SetBoundingBox(PositionHandle.op_PointerDereference(mPreviousPoint), &end, control);
      this.RaiseArea(control, false);
    }

    /// <summary>
    /// The release closes the area: every view shows it and the listeners get the finished one.
    /// </summary>
    private unsafe void HandleMouseUp(object aSender, MouseEventArgs aArgs)
    {
      Panel control = (Panel)aSender;
      // The guards mirror HandleMouseDown. A release without a left press, or over a panel the
      // tool does not target, changes nothing.
      if(!mLButtonDown || aArgs.Button != MouseButtons.Left || !mTargets.ContainsKey(control))
        return;
      // The flags are cleared before the listeners run, so a handler that starts a new press finds
      // the tool idle.
      mLButtonDown = false;
      mMoving = false;
      Position_t end;
      this.PositionAt(control, aArgs, &end);
      // This calls the overload without a panel, which replaces the marquee on every target panel,
      // while the area listeners are raised once with the released panel's box.
      this.SetBoundingBox(PositionHandle.op_PointerDereference(mPreviousPoint), &end);
      this.RaiseArea(control, true);
    }

    private void HandleMouseLeave(object aSender, EventArgs aArgs)
    {
      Panel control = (Panel)aSender;

      if(mMarquees.ContainsKey(control))
      {
        // Leaving the panel turns off the highlight on all four legs of its marquee.
        mMarquees[control].HighLightLegs(false, false, false, false);
      }
    }

    private void DestroyMarquee(Panel aControl)
    {
      if(mMarquees.ContainsKey(aControl))
      {
        // The entry is removed before the dispose, so a failing dispose cannot leave a stale
        // marquee in the dictionary.
        PersistentMarqueeIntf_t scratch = mMarquees[aControl];
        mMarquees.Remove(aControl);

        IDisposable disposable = scratch as IDisposable;
        if(disposable != null)
        {
          disposable.Dispose();
        }
      }
    }

    /// <summary>
    /// The panel's marquee is replaced by one spanning the two corners, drawn in the highlight
    /// colour, its legs lit in the hot-track colour when the mouse is over them.
    /// </summary>
    private unsafe void CreateNewMarquee(Position_t* aStartPoint, Position_t* aEndPoint, Panel aControl)
    {
      // The old marquee is destroyed first, so a panel never holds more than one. Each mouse move
      // replaces the marquee entirely.
      this.DestroyMarquee(aControl);
      gdi.Color_t outline;
      // The colours follow the current system highlight and hot-track colours, read again each
      // time a marquee is created.
      outline.Value = System.Drawing.SystemColors.Highlight.ToArgb();
      gdi.Color_t highlight;
      highlight.Value = System.Drawing.SystemColors.HotTrack.ToArgb();
      mMarquees[aControl] = mTargets[aControl].Overlay.CreatePersistentMarquee(aStartPoint, aEndPoint, &outline, &highlight);
    }

    /// <summary>
    /// Takes the marquee off every view.
    /// </summary>
    public void DestroyMarquees()
    {
      // The keys are copied into a list because DestroyMarquee removes entries, and changing a
      // dictionary while enumerating it throws.
      foreach(Panel control in new List<Panel>(mMarquees.Keys))
      {
        this.DestroyMarquee(control);
      }
    }

    /// <summary>
    /// The tool's own part of disposal: its marquees and popup lists go.
    /// </summary>
    private void DeleteLocal()
    {
      // The null checks keep disposal from failing if the dictionaries were never created.
      if(mMarquees != null)
      {
        this.DestroyMarquees();
      }
      if(mPopupLists != null)
      {
        foreach(PopupList_t popupList in mPopupLists.Values)
        {
          IDisposable disposable = popupList;
          if(disposable != null)
          {
            disposable.Dispose();
          }
        }
        // The popup list dictionary is emptied after its lists are disposed, so nothing is
        // disposed twice.
        mPopupLists.Clear();
      }
    }

    private void UpdateCursor(Control aControl, Cursor aCursor)
    {
      aControl.Cursor = aCursor;
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool aDisposing)
    {
      if(aDisposing)
      {
        // The nested finally blocks make the base disposal and then the disposal of mPreviousPoint
        // run even if an earlier step throws. Finalization only calls the base class.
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
            mPreviousPoint.Dispose();
          }
        }
      }
      else
      {
        base.Dispose(false);
      }
    }


    #region Private Data

    /// <summary>
    /// This is set by a left press and cleared by a left release. Moves only redraw while it is
    /// set.
    /// </summary>
    private bool mLButtonDown;
    private bool mEnabled;
    private bool mAllowDraggingHorizontal;
    private bool mAllowDraggingVertical;
    private bool mMoving;

    // Marquee
    private Dictionary<Panel, PersistentMarqueeIntf_t> mMarquees;

    private Cursor mToolCursor;
    private Cursor mDownLeftUpRightCursor;
    private Cursor mDownRightUpLeftCursor;
    private Cursor mUpDownCursor;
    private Cursor mLeftRightCursor;
    private Cursor mClosedHandCursor;
    private Cursor mOpenHandCursor;

    private Dictionary<Panel, PopupList_t> mPopupLists;
  
    /// <summary>
    /// This holds the natively allocated press position. It is disposed last, in Dispose.
    /// </summary>
    private readonly PositionHandle mPreviousPoint;

    #endregion
  }
}
