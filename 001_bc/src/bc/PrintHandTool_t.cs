/*
 * Turns left-button drags on a control into pan events. The constructor hooks five of the
 * control's events: size change, enter, move, down and up. Entering shows the open-hand cursor. A
 * left press records the start point and switches to the closed-hand cursor, and the release
 * computes an offset from the recorded point and raises ControlPanned. Moves raise the event only
 * when SendIntermediatePoints is on; otherwise the release alone fires, carrying the whole drag.
 * Dispose unhooks all five handlers.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
    // Tool to pan a control by dragging it about like a sheet of paper.
    // Only the left mouse button drags the control.
    internal partial class PrintHandTool_t : IDisposable
    {
        /// <summary>
        /// aDelta is the offset in the control's client coordinates; aIsFinal is true only for the
        /// event raised on button release.
        /// </summary>
        public delegate void PanHandler_t(Size aDelta, [MarshalAs(UnmanagedType.U1)] bool aIsFinal);

        
        private PanHandler_t mControlPanned;
        private Control mControl;
        private Size mScreenAreaSize;
        private bool mSendIntermediatePoints;
        private Cursor mOpenCursor;
        private Cursor mClosedCursor;
        private Point mLastHandPoint;
        /// <summary>
        /// Set between a left press and a left release; mouse moves outside that span are ignored.
        /// </summary>
        private bool mLeftButtonDown;


        public PrintHandTool_t(Control aControl)
        {
            mControl = aControl;
            mScreenAreaSize = aControl.ClientSize;       // This will only change when the screen size changes...
            mSendIntermediatePoints = false;
            mOpenCursor = Module1.GetCursorFactory().HandToolOpen();
            mClosedCursor = Module1.GetCursorFactory().HandToolClosed();
            mLastHandPoint = new Point();
            mLeftButtonDown = false;

            mControl.SizeChanged += HandleControlSizeChanged;
            mControl.MouseEnter += HandleMouseEnter;
            mControl.MouseMove += HandleMouseMove;
            mControl.MouseDown += HandleMouseDown;
            mControl.MouseUp += HandleMouseUp;
        }

        public bool SendIntermediatePoints
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return mSendIntermediatePoints;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                mSendIntermediatePoints = value;
            }
        }

        public event PanHandler_t ControlPanned
        {
            // Synchronized locks on the instance, so concurrent subscribes and unsubscribes do not
            // lose each other's delegates.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mControlPanned = (PanHandler_t)Delegate.Combine(mControlPanned, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mControlPanned = (PanHandler_t)Delegate.Remove(mControlPanned, value);
            }
        }

        protected void raise_ControlPanned(Size aDelta, [MarshalAs(UnmanagedType.U1)] bool aIsFinal)
        {
            // Copying the delegate first keeps a handler removed on another thread from turning it
            // null between the check and the call.
            PanHandler_t panHandler = mControlPanned;
            if (panHandler != null)
                panHandler(aDelta, aIsFinal);
        }

        protected virtual void OnControlPanned(Size aDelta, [MarshalAs(UnmanagedType.U1)] bool aIsFinal)
        {
            PanHandler_t panHandler = mControlPanned;
            if (panHandler != null)
                panHandler(aDelta, aIsFinal);
        }
        

        private void HandleControlSizeChanged(object sender, EventArgs e)
        {
            Size currentSize = mControl.ClientSize;
            mScreenAreaSize = currentSize;
        }

        private void HandleMouseEnter(object sender, EventArgs e)
        {
            mControl.Cursor = mOpenCursor;
        }

        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            if (mLeftButtonDown == true)
            {
                Point newPoint = new Point(e.X, e.Y);
                HandMoved(newPoint, false);
            }
        }

        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            // Any button takes focus, but only the left one starts a drag.
            mControl.Focus();
            if (e.Button == MouseButtons.Left)
            {
                mLeftButtonDown = true;
                mControl.Cursor = mClosedCursor;
                Point newPoint = new Point(e.X, e.Y);
                mLastHandPoint = newPoint;
            }
        }

        private void HandleMouseUp(object sender, MouseEventArgs e)
        {
            // Requiring mLeftButtonDown keeps a release whose press was never seen here from
            // raising a final pan.
            if ((e.Button == MouseButtons.Left) && mLeftButtonDown)
            {
                mLeftButtonDown = false;
                mControl.Cursor = mOpenCursor;
                Point newPoint = new Point(e.X, e.Y);
                HandMoved(newPoint, true);
            }
        }

        private void HandMoved(Point aNewPoint, [MarshalAs(UnmanagedType.U1)] bool aIsFinal)
        {
            // Example: press at (10,10), move to (15,12), release at (20,20). With intermediate
            // points off, only the release fires, with delta (10,10). With them on, the move fires
            // (5,2) and the release fires (5,8).
            if (mSendIntermediatePoints || aIsFinal)
            {
                // Prepare to alert all listeners of the change:
                Size delta = new Size(aNewPoint.X - mLastHandPoint.X, aNewPoint.Y - mLastHandPoint.Y);
                OnControlPanned(delta, aIsFinal);
                // Advancing the base point only in intermediate mode makes each delta incremental
                // there; otherwise the final delta spans the whole drag from the press.
                if (mSendIntermediatePoints)
                {
                    mLastHandPoint = aNewPoint;
                }
            }
        }

        private void ReleaseResources()
        {
            // Unhooking stops the control from calling into a tool that has been disposed.
            mControl.SizeChanged -= HandleControlSizeChanged;
            mControl.MouseEnter -= HandleMouseEnter;
            mControl.MouseMove -= HandleMouseMove;
            mControl.MouseDown -= HandleMouseDown;
            mControl.MouseUp -= HandleMouseUp;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
