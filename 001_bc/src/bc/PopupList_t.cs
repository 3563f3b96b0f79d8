/*
 * Shows hover and click pop-up lists over a tool target's panel. A hover timer decides when the
 * pointer has settled somewhere that needs a fresh hover box, and a left click on the current spot
 * opens a click-list balloon instead. Initialize must run after construction to hook the panel's
 * mouse events, the timer, map product, database and quick search events. Dispose unhooks them
 * again and disposes the timer. Right clicks, dragging, a new map product and some database
 * changes tear the lists down.
 */
using Standard;
using NativeInterop;
using App.Core;
using gdi;
using bc;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace bc {
    internal partial class PopupList_t : IDisposable
    {
        private Tool_t.ToolTarget_t mTarget;
        private BalloonPopupIntf_t mClickListBalloon;
        private HoverTimer_t mHoverTimer;
        /// <summary>
        /// Read only by Initialize: changing it afterwards neither attaches nor removes the
        /// double-click handler.
        /// </summary>
        private bool mDoubleClickProperty;
        /// <summary>
        /// False while a click list is visible, which stops mouse moves from starting hover boxes.
        /// </summary>
        private bool mShowHoverResult;
        private TextBox mCurrentTextBox;
        /// <summary>
        /// One hover list per panel; a removed list stays in the dictionary as a null entry.
        /// </summary>
        private Dictionary<Panel, MapTooltipIntf_t> mHoverLists;
        public PopupList_t(Tool_t.ToolTarget_t aTarget) {
            mTarget = aTarget;
            mHoverTimer = new HoverTimer_t(8);
            mDoubleClickProperty = false;
            mShowHoverResult = true;
            mCurrentTextBox = null;
            mHoverLists = new Dictionary<Panel, MapTooltipIntf_t>();
        }
        public unsafe void Initialize() {
            Module1.GetMapProductsController().SelectedMapProductChanged += new EventHandler(HandleSelectedMapProductChanged);
            mTarget.Control.MouseMove += new MouseEventHandler(HandleMouseMove);
            mTarget.Control.MouseClick += new MouseEventHandler(HandleMouseClick);
            if (mDoubleClickProperty) {
                mTarget.Control.DoubleClick += new EventHandler(HandleDoubleClick);
            }
            Module1.GetSelection().DatabaseEvents().TransactionComplete += new DatabaseTransactionCompleteEventHandler_t(HandleTransactionComplete);
            mHoverTimer.HoverTimerTick += new EventHandler(HandleTimerTick);
            Module1.GetQuickSearchController().FindItemSelected += new QuickSearchController_t.FindItemSelectedEventHandler(HandleFindResultSelected);
        }
        public void HideList() {
            RemoveClickList();
            RemoveHoverList();
            mHoverTimer.GoDormant();
        }
        public bool DoubleClickProperty {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return mDoubleClickProperty;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                if (mDoubleClickProperty != value) {
                    mDoubleClickProperty = value;
                }
            }
        }
        private void RemoveClickList() {
            // Quick search is detached from the text box before the balloon goes. Clearing the
            // field makes further calls do nothing until a new balloon exists.
            if (mClickListBalloon != null) {
                Module1.GetQuickSearchController().DetachControl(mCurrentTextBox);
                Module1.GetBalloonManager().RemoveBalloon(mClickListBalloon);
                mClickListBalloon = null;
            }
        }
        private void RemoveHoverList() {
            if (mTarget.Control != null && mHoverLists.ContainsKey(mTarget.Control) && mHoverLists[mTarget.Control] != null) {
                // Only the entry for the current target control is disposed, and its key is kept
                // with a null value.
                if (mHoverLists[mTarget.Control] is IDisposable) {
                    ((IDisposable)mHoverLists[mTarget.Control]).Dispose();
                }
                mHoverLists[mTarget.Control] = null;
            }
        }
        private void HandleMouseMove(object sender, MouseEventArgs e) {
            // Hover boxes start only when the panel has focus, is the panel balloons are shown in,
            // and no click list is showing.
            if (mTarget.Control.Focused && (object)mTarget.Control == (object)Module1.GetBalloonManager().Parent() && mShowHoverResult) {
                // Moving with any button held closes every list and sends the hover timer dormant.
                if (e.Button != MouseButtons.None) {
                    HideList();
                    return;
                }
                Point location = e.Location;
                // The old hover list is disposed before the timer starts a new box at the pointer.
                if (mHoverTimer.NeedNewHoverBox(location)) {
                    RemoveHoverList();
                    mHoverTimer.CreateHoverBox(e.X, e.Y);
                }
            }
        }
        private void HandleDoubleClick(object sender, EventArgs e) {
            Point point = default(Point);
            if (mTarget.Control.Focused && (object)mTarget.Control == (object)Module1.GetBalloonManager().Parent()) {
                RemoveClickList();
                RemoveHoverList();
                mHoverTimer.GoDormant();
                // The screen position is converted to panel coordinates before the hover box and
                // the first property are placed.
                point = Control.MousePosition;
                point = mTarget.Control.PointToClient(point);
                mHoverTimer.CreateHoverBox(point.X, point.Y);
                DisplayFirstProperty(point);
            }
        }
        private void HandleMouseClick(object sender, MouseEventArgs e) {
            Point point = default(Point);
            Point point2 = default(Point);
            if (e.Button == MouseButtons.Right) {
                RemoveClickList();
                RemoveHoverList();
            }
            if (e.Button == MouseButtons.Left) {
                // The timer stops first. If the click lands where a new hover box is needed, the
                // lists are replaced by a hover box there. Otherwise the click is on the current
                // spot and opens the click list.
                mHoverTimer.StopTimer();
                point = Control.MousePosition;
                point = mTarget.Control.PointToClient(point);
                point2 = point;
                if (mHoverTimer.NeedNewHoverBox(point)) {
                    RemoveClickList();
                    RemoveHoverList();
                    mHoverTimer.CreateHoverBox(point2.X, point2.Y);
                } else {
                    mHoverTimer.GoDormant();
                    CreateClickList(point2);
                }
            }
        }
        private unsafe void HandleTransactionComplete(TableChanges* aTableChanges) {
            // The first 32 bits of the change record are read as flags, and the lists close if any
            // of bits 0, 1, 2, 6 or 7 is set. Example: 0x41 sets bits 0 and 6 and closes them;
            // 0x08 sets only bit 3 and leaves them open.
            uint num = (uint)(*(int*)aTableChanges);
            if ((num & 1u) != 0 || ((num >> 1) & 1u) != 0 || ((num >> 2) & 1u) != 0 || ((num >> 6) & 1u) != 0 || ((num >> 7) & 1u) != 0) {
                RemoveClickList();
                RemoveHoverList();
            }
        }
        private void HandlePopupTextBoxFocused(object aSender, EventArgs aArgs) {
            TextBox textBox = aSender as TextBox;
            QuickSearchController_t.ScoreType_t scoreType = QuickSearchController_t.ScoreType_t.eDefault;
            // The trip planner score type is used while trip planning is open, otherwise the
            // default.
            scoreType = ((!Module1.GetTripPlanningController().IsOpen()) ? QuickSearchController_t.ScoreType_t.eDefault : QuickSearchController_t.ScoreType_t.eTripPlanner);
            // A sender that is not a TextBox is ignored.
            if (textBox != null) {
                Module1.GetQuickSearchController().AttachControl(Module1.GetApplication().MainWindowHandle, textBox, true, true, false, false, scoreType);
            }
        }
        private void HandleSelectedMapProductChanged(object aSender, EventArgs aEventArgs) {
            HideList();
        }
        private void HandlePropertiesBalloonLaunched(object aSender, EventArgs aEventArgs) {
            RemoveClickList();
        }
        private void HandleClickListVisibilityChanged(object aSender, EventArgs aEventArgs) {
            // Hover results come back once the click list is gone or hidden.
            if (mClickListBalloon != null && !mClickListBalloon.Hidden) {
                mShowHoverResult = false;
            } else {
                mShowHoverResult = true;
            }
        }
        private unsafe void ReleaseResources() {
            HideList();
            // Lists are closed before the handlers are removed. Each removal builds a new
            // delegate, which still matches the one added because delegates compare by target and
            // method.
            Module1.GetMapProductsController().SelectedMapProductChanged -= new EventHandler(HandleSelectedMapProductChanged);
            mTarget.Control.MouseMove -= new MouseEventHandler(HandleMouseMove);
            mTarget.Control.MouseClick -= new MouseEventHandler(HandleMouseClick);
            // Removing the double-click handler does nothing when Initialize never added it.
            mTarget.Control.DoubleClick -= new EventHandler(HandleDoubleClick);
            Module1.GetSelection().DatabaseEvents().TransactionComplete -= new DatabaseTransactionCompleteEventHandler_t(HandleTransactionComplete);
            mHoverTimer.HoverTimerTick -= new EventHandler(HandleTimerTick);
            Module1.GetQuickSearchController().FindItemSelected -= new QuickSearchController_t.FindItemSelectedEventHandler(HandleFindResultSelected);
            // The timer is disposed only after its tick handler is removed.
            mHoverTimer.Dispose();
        }
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                ReleaseResources();
            }
        }
        public void Dispose() {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
