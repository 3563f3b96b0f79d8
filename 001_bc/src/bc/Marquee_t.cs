using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using NativeInterop;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace bc
{
    partial class Marquee_t : MarqueeIntf_t, IDisposable
    {
        /// <summary>
        /// Converts the native marquee box into a System.Drawing.Rectangle.
        /// </summary>
        public virtual unsafe Rectangle Box() {
            return Module1.ToSystemRectangle(&mImpl.op_MemberSelection()->box);
        }

        /// <summary>
        /// The box spans the two corners whichever way the drag went; it is kept as x, y, width
        /// and height floats in the native marquee, and the control is repainted.
        /// </summary>
        public virtual unsafe void UpdateBox(Point aStartPoint, Point aEndPoint) {
            float* box = (float*)&mImpl.op_MemberSelection()->box;
            box[0] = Math.Min(aStartPoint.X, aEndPoint.X);
            box[1] = Math.Min(aStartPoint.Y, aEndPoint.Y);
            box[2] = Math.Abs(aEndPoint.X - aStartPoint.X);
            box[3] = Math.Abs(aEndPoint.Y - aStartPoint.Y);
            mControl.Invalidate();
            OnMarqueeChanged(EventArgs.Empty);
        }

        public virtual event EventHandler MarqueeChanged;
        protected void OnMarqueeChanged(EventArgs e) {
            if(MarqueeChanged != null) {
                MarqueeChanged(this, e);
            }
        }

        #region Private methods
        /// <summary>
        /// Capture keeps MouseMove arriving while the pointer leaves the control during a drag.
        /// Calls must pair with DisableMouseMove; enabling twice subscribes the handler twice.
        /// </summary>
        private void EnableMouseMove() {
            mControl.MouseMove += new MouseEventHandler(HandleMouseMove);
            mControl.Capture = true;
        }
        
        /// <summary>
        /// Capture is released before unsubscribing, the reverse of EnableMouseMove.
        /// </summary>
        private void DisableMouseMove() {
            mControl.Capture = false;
            mControl.MouseMove -= new MouseEventHandler(HandleMouseMove);
        }

        /// <summary>
        /// The captured drag repaints the control, so the box drawn last follows the pointer.
        /// </summary>
        private void HandleMouseMove(object aSender, MouseEventArgs aArgs) {
            mControl.Invalidate();
        }

        /// <summary>
        /// Lets the control go and repaints it without the box.
        /// </summary>
        private void ReleaseResources() {
            DisableMouseMove();
            mControl.Invalidate();
        }
        #endregion
        private Control mControl;
        private readonly NativeMarqueeHandle mImpl;

        /// <summary>
        /// There is no finalizer here, so only explicit disposal releases anything. mImpl is
        /// disposed even if ReleaseResources throws.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
        {
            if (aDisposing) {
                try {
                    ReleaseResources();
                } finally {
                    mImpl.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
