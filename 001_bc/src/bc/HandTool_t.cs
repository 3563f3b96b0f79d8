/*
 * A map tool that drags the view: a left drag pans, a right drag turns and, in a 3D view, tilts,
 * and a right click that never became a drag opens the map tools menu. Mouse down records the
 * press point and a drag-size box around it; moves inside that box are ignored, and the first move
 * outside empties the box so every later move counts. Selecting or deselecting the tool also
 * selects or deselects its four edit helpers. A double click, or Escape while an edit action is in
 * progress, cancels the action, removing any rubber band and drag shadow.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using NativeInterop;

namespace bc
{
    /// <summary>
    /// Tool for moving waypoints and trackpoints.
    /// </summary>
    partial class HandTool_t : Tool_t, FeatureDrawingUpdateIntf_t
    {
        #region Instance variables

        /// <summary>
        /// eNone means no edit action; ShowShadow draws a drag image only for the two move actions.
        /// </summary>
        private enum EditAction_t {
            eTrackpointMove,
            eWaypointMove,
            eTrackInsert,
            eRouteInsert,
            eNone,
        }
        /// <summary>
        /// Rubber band in use during an edit, or null; StopRubberBanding stops and disposes it.
        /// </summary>
        private RubberBandIntf_t mRubberBand;
        /// <summary>
        /// Overlay image that follows the pointer while an edit action is in progress, or null.
        /// </summary>
        private OverlayIntf_t mDragShadow;
        private WaypointMovePoint_t mWaypointMovePoint;
        private TrackMovePoint_t mTrackMovePoint;
        private CommonRouteInsert_t mRouteInsert;
        private TrackInsert_t mTrackInsert;
        private Cursor mOpenCursor;
        private Cursor mClosedCursor;
        /// <summary>
        /// Pointer position at the last pan or turn step; each step measures its movement from
        /// here.
        /// </summary>
        private Point mLastHandPoint;
        /// <summary>
        /// Drag-size box centred on the press; Rectangle.Empty once a drag has left it, since Empty
        /// contains no point.
        /// </summary>
        private Rectangle mInitialClickRegion;
        /// <summary>
        /// One popup list per registered panel, disposed when replaced or unregistered.
        /// </summary>
        private Dictionary<Panel, PopupList_t> mPopupLists;
        private bool mLButtonDown;
        private bool mRButtonDown;
        private bool mEditActionInProgress;
        private readonly PositionHandle mLastPosition;
        private EditAction_t mEditAction;
        #endregion
    
        #region Public methods
    
        /// <summary>
        /// The edit helpers follow the tool's own selection so they are active only while it is.
        /// </summary>
        public override void Select() {
            base.Select();
            mWaypointMovePoint.Select();
            mTrackMovePoint.Select();
            mRouteInsert.Select();
            mTrackInsert.Select();
        }
    
        public override void Deselect() {
            base.Deselect();
            mWaypointMovePoint.Deselect();
            mTrackMovePoint.Deselect();
            mRouteInsert.Deselect();
            mTrackInsert.Deselect();
        }
    
        /// <summary>
        /// Aborting and completing both just stop the rubber band.
        /// </summary>
        public virtual void AbortDrawing() {
            StopRubberBanding();
        }

        public virtual void CompleteDrawing()
        {
            StopRubberBanding();
            
        }
    
        public virtual unsafe void ReAnchor(Geometry.Position_t* aPosition)
        { }

        public void ResetInteraction() {
        }

        #endregion

        #region Utilities

        /// <summary>
        /// A new popup list is built for the panel's target; one already held for the same panel is
        /// disposed before being replaced, so registering a panel twice keeps a single list.
        /// </summary>
        protected override void RegisterHandlers(Panel aControl) {
            aControl.MouseEnter += new EventHandler(HandleMouseEnter);
            aControl.MouseMove += new MouseEventHandler(HandleMouseMove);
            aControl.MouseDown += new MouseEventHandler(HandleMouseDown);
            aControl.MouseUp += new MouseEventHandler(HandleMouseUp);
            aControl.DoubleClick += new EventHandler(HandleDoubleClick);
            aControl.KeyUp += new KeyEventHandler(HandleKeyUp);
            PopupList_t vPopupList = new PopupList_t(mTargets[aControl]);
            vPopupList.DoubleClickProperty = true;
            vPopupList.Initialize();
            if (mPopupLists.ContainsKey(aControl)) {
                IDisposable vContext = mPopupLists[aControl];
                if (vContext != null) {
                    vContext.Dispose();
                }
            }
            mPopupLists[aControl] = vPopupList;
        }

        /// <summary>
        /// Removing a freshly built delegate works because delegates compare equal by target and
        /// method.
        /// </summary>
        protected override void UnregisterHandlers(Panel aControl) {
            aControl.MouseEnter -= new EventHandler(HandleMouseEnter);
            aControl.MouseMove -= new MouseEventHandler(HandleMouseMove);
            aControl.MouseDown -= new MouseEventHandler(HandleMouseDown);
            aControl.MouseUp -= new MouseEventHandler(HandleMouseUp);
            aControl.DoubleClick -= new EventHandler(HandleDoubleClick);
            aControl.KeyUp -= new KeyEventHandler(HandleKeyUp);
            if (mPopupLists.ContainsKey(aControl)) {
                IDisposable vContext = mPopupLists[aControl];
                if (vContext != null) {
                    vContext.Dispose();
                }
                mPopupLists.Remove(aControl);
            }
        }

        protected override void SetCursor(Panel aControl) {
            aControl.Cursor = mOpenCursor;
        }

        /// <summary>
        /// mLastPosition is disposed in finally so it goes even if base disposal throws.
        /// </summary>
        protected override void Dispose(bool aDisposing) {
            if (aDisposing) {
                try {
                    base.Dispose(aDisposing);
                } finally {
                    mLastPosition.Dispose();
                }
            } else {
                base.Dispose(aDisposing);
            }
        }
        #endregion
        
        #region Signal handlers

        private void HandleMouseEnter(object sender, EventArgs e) {
            Panel vControl = (Panel)sender;
            SetCursor(vControl);
        }
        
        /// <summary>
        /// Nothing happens unless the tool is selected and a button is held. During an edit action
        /// only the drag shadow moves; otherwise the left button wins if both are down.
        /// </summary>
        private void HandleMouseMove(object sender, MouseEventArgs e) {
            if (!IsSelected()) {
                return;
            }
            if (!mLButtonDown && !mRButtonDown) {
                return;
            }
            if (mEditActionInProgress) {
                if(mDragShadow != null) {
                    Point vPosition = e.Location;
                    mDragShadow.Position(vPosition);
                }
            } else {
                Panel vControl = (Panel)sender;
                if (mLButtonDown) {
                    Point vPoint = e.Location;
                    SetNewCenter(vPoint, mTargets[vControl]);
                } else if (mRButtonDown) {
                    Point vPoint = e.Location;
                    SetNewAngle(vPoint, mTargets[vControl]);
                }
            }
        }

        /// <summary>
        /// Double click ends any edit action and drag and reopens the hand.
        /// </summary>
        private void HandleDoubleClick(object sender, EventArgs e) {
            if (!IsSelected()) {
                return;
            }
            Panel vControl = (Panel)sender;
            CancelEditAction(vControl);
            mLButtonDown = false;
            mRButtonDown = false;
            vControl.Cursor = mOpenCursor;
        }

        /// <summary>
        /// Escape cancels only while an edit action is in progress.
        /// </summary>
        private void HandleKeyUp(Object sender, KeyEventArgs e) {
            if (IsSelected()
                    && e.KeyCode == Keys.Escape
                    && mEditActionInProgress) {
                CancelEditAction((Panel)sender);
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// A button press starts a drag: left pans, right turns; the hand closes.
        /// </summary>
        private void HandleMouseDown(object sender, MouseEventArgs e) {
            // Inhibited panels ignore presses. Focus is taken so this panel gets the Escape key.
            Panel vControl = (Panel)sender;
            if (!IsSelected() || IsInhibited(vControl)) {
                return;
            }
            vControl.Focus();
            mLastHandPoint = e.Location;
            // Example: with a 4 by 4 DragSize, a press at (100, 50) gives the box (98, 48, 4, 4),
            // covering x 98 to 101 and y 48 to 51, so a move to (102, 50) is a drag.
            mInitialClickRegion = new Rectangle(e.X - SystemInformation.DragSize.Width / 2, e.Y - SystemInformation.DragSize.Height / 2,
                SystemInformation.DragSize.Width, SystemInformation.DragSize.Height);
            if (e.Button == MouseButtons.Left) {
                mLButtonDown = true;
            } else if (e.Button == MouseButtons.Right) {
                mRButtonDown = true;
            } else {
                // Other buttons leave the hand open, though the press point and box are already
                // recorded.
                return;
            }
            vControl.Cursor = mClosedCursor;
        }

        /// <summary>
        /// A right drag that turned the map emptied the box, so its release never opens the menu
        /// even near the start point.
        /// </summary>
        private void HandleMouseUp(object sender, MouseEventArgs e) {
            if (!IsSelected()) {
                return;
            }
            Panel vControl = (Panel)sender;
            if (e.Button == MouseButtons.Left) {
                mLButtonDown = false;
            } else if (e.Button == MouseButtons.Right) {
                mRButtonDown = false;
                // A right click that did not turn the map opens the map's menu.
                if (mInitialClickRegion.Contains(e.Location) && !mEditActionInProgress) {
                    Module1.GetMapToolController().ShowMenu(vControl, e, ToolDomain_t.kMapTools);
                }
            }
            // The hand reopens only once both buttons are up.
            if (!mLButtonDown && !mRButtonDown) {
                vControl.Cursor = mOpenCursor;
            }
        }

        /// <summary>
        /// The map follows the hand: the view moves by the pointer's travel since the last point.
        /// Moves inside the click region are not yet a drag.
        /// </summary>
        private void SetNewCenter(Point aPoint, ToolTarget_t aTarget) {
            // Example: last point (100, 50) and pointer (110, 45) give Pan(-10, 5), the last point
            // minus the new one.
            if (mInitialClickRegion.Contains(aPoint)) {
                return;
            }
            mInitialClickRegion = Rectangle.Empty;
            aTarget.Controller.Pan(mLastHandPoint.X - aPoint.X, mLastHandPoint.Y - aPoint.Y);
            // Moving the last point makes each call pan by the change since the previous move
            // only.
            mLastHandPoint = aPoint;
        }

        /// <summary>
        /// A sideways right drag turns the map, a full panel width being one turn; an upward or
        /// downward one tilts the 3D view by one degree a pixel. Moves inside the click region are
        /// not yet a drag.
        /// </summary>
        private void SetNewAngle(Point aPoint, ToolTarget_t aTarget) {
            if (mInitialClickRegion.Contains(aPoint)) {
                return;
            }
            mInitialClickRegion = Rectangle.Empty;
            // Max(1, …) keeps a zero-width panel from dividing by zero. Example: width 720 and a
            // 90 pixel move right give a 45 degree bearing.
            int vWidth = Math.Max(1, aTarget.Control.Width);
            float vBearing = (aPoint.X - mLastHandPoint.X) * 360f / vWidth;
            // Upward travel gives a positive pitch, 10 pixels up giving 10; outside a 3D view
            // pitch is 0.
            float vPitch = aTarget.Controller.Is3DViewControl() ? (float)(mLastHandPoint.Y - aPoint.Y) : 0f;
            aTarget.Controller.Rotate(vBearing, vPitch);
            mLastHandPoint = aPoint;
        }

        public override void CancelPainting() {
            HideShadow();
        }

        public override void CancelRubberBanding() {
            StopRubberBanding();
        }

        /// <summary>
        /// The field is read once into a local, tracking is stopped, the band disposed if it can
        /// be, and the field cleared; a second call finds null and does nothing.
        /// </summary>
        private void StopRubberBanding() {
            RubberBandIntf_t vRubberBand = mRubberBand;
            if (vRubberBand != null) {
                vRubberBand.TrackMouseMovement(false);
                IDisposable vDisposable = vRubberBand as IDisposable;
                if(vDisposable != null) {
                    vDisposable.Dispose();
                }
                mRubberBand = null;
            }
        }
        
        /// <summary>
        /// Any old shadow is removed first. Only the trackpoint and waypoint move actions yield an
        /// image; with no image no shadow is made and mDragShadow stays null.
        /// </summary>
        private unsafe void ShowShadow(Point aPoint, ToolTarget_t aTarget) {
            HideShadow();
            gdi.DibSection_t* vImage = null;
            switch (mEditAction) {
                case EditAction_t.eTrackpointMove:
                    vImage = mTrackMovePoint.DragImage(PositionHandle.op_PointerDereference(mLastPosition), aTarget);
                    break;
                case EditAction_t.eWaypointMove:
                    vImage = mWaypointMovePoint.DragImage(PositionHandle.op_PointerDereference(mLastPosition), aTarget);
                    break;
            }
            if (vImage != null) {
                mDragShadow = aTarget.Overlay.CreateOverlay(aPoint, vImage);
            }
        }
        
        /// <summary>
        /// Disposes the shadow if it is disposable and clears the field; with no shadow it does
        /// nothing.
        /// </summary>
        private void HideShadow() {
            OverlayIntf_t vShadow = mDragShadow;
            if (vShadow != null) {
                IDisposable vDisposable = vShadow as IDisposable;
                if (vDisposable != null) {
                    vDisposable.Dispose();
                }
                mDragShadow = null;
            }
        }
        
        /// <summary>
        /// Returns the tool to idle: no action, no rubber band or shadow, no buttons held, and the
        /// open hand shown through SetCursor.
        /// </summary>
        private void CancelEditAction(Panel aControl) {
            mEditActionInProgress = false;
            StopRubberBanding();
            HideShadow();
            mEditAction = EditAction_t.eNone;
             mLButtonDown = false;
            mRButtonDown = false;
           SetCursor(aControl);
        }
        #endregion
    }
}
