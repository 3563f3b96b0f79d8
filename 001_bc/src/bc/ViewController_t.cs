using System.Drawing;
using Standard;
using NativeInterop;
using App.Core;
using gdi;
using map;
using bc;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace bc {
    internal partial class ViewController_t : IDisposable
    {
        /// <summary>
        /// Step sizes: the pitch step is in whole units; the bearing step is 5 per rotate call.
        /// </summary>
        public static int gcPitchAngleDelta = 5;
        public static float gcBearingAngleDelta = 5f;
        private unsafe ScaleIntf_t* mScaleControl;
        private unsafe ProjectorIntf_t* mProjector;
        private double mPitchAngle;
        private Control mParentController;
        private bool mEnabled;
        public unsafe ViewController_t(Control aControl, ScaleIntf_t* aScaleControl, ProjectorIntf_t* aProjector) {
            mScaleControl = aScaleControl;
            mProjector = aProjector;
            // Initial pitch angle is 85.
            mPitchAngle = 85.0;
            mParentController = aControl;
            mEnabled = true;
            // Only the 3D view listens for scale updates.
            if (Is3DViewControl()) {
                Module1.GetMapProductsController().Events().ScaleUpdated += new ScaleUpdatedHandler_t(ScaleUpdated);
            }
            mParentController.KeyDown += new KeyEventHandler(HandleKeyDown);
            mParentController.MouseWheel += new MouseEventHandler(HandleMouseWheel);
        }
        public void RotateLeft() {
            // Left rotation is the negative bearing step, -5.
            Rotate((float)(-gcBearingAngleDelta), 0f);
        }
        public void RotateRight() {
            Rotate(gcBearingAngleDelta, 0f);
        }
        public Control ParentControl {
            get {
                return mParentController;
            }
            set {
                mParentController = value;
            }
        }
        public void Enable() {
            mEnabled = true;
        }
        public void Disable() {
            mEnabled = false;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Is3DViewControl() {
            return mParentController is MapView3d_t;
        }
        public void MoveUp() {
            Move(0, -1);
        }
        public void MoveDown() {
            Move(0, 1);
        }
        public void MoveLeft() {
            Move(-1, 0);
        }
        public void MoveRight() {
            Move(1, 0);
        }
        /// <summary>
        /// One step moves the view by a quarter of the panel in the given direction.
        /// </summary>
        private void Move(int aX, int aY) {
            Pan(aX * mParentController.Width / 4, aY * mParentController.Height / 4);
        }
        /// <summary>
        /// Moves the view by aDx, aDy pixels (the map moves the other way).
        /// </summary>
        public unsafe void Pan(int aDx, int aDy) {
            if (mEnabled) {
                Module1.PanScale(mScaleControl, aDx, aDy);
            }
        }
        public unsafe void Zoom(uint aZoomLevel) {
            if (mEnabled) {
                Module1.SetScaleZoomLevel(mScaleControl, aZoomLevel);
            }
        }
        /// <summary>
        /// Centres the view on aPoint (panel pixels) and zooms one level in or out.
        /// </summary>
        public unsafe void ZoomAt(Point aPoint, bool aZoomIn) {
            if (mEnabled) {
                Pan(aPoint.X - mParentController.Width / 2, aPoint.Y - mParentController.Height / 2);
                Module1.ZoomScale(mScaleControl, aZoomIn);
            }
        }
        /// <summary>
        /// Fits the view to aBox (panel pixels).
        /// </summary>
        public unsafe void ZoomToBox(Rectangle aBox) {
            if (mEnabled) {
                Module1.ZoomScaleToBox(mScaleControl, aBox.Left, aBox.Top, aBox.Right, aBox.Bottom);
            }
        }
        /// <summary>
        /// Turns the bearing by aBearingDelta and tilts the pitch by aPitchDelta, the pitch kept
        /// between 0 and 90.
        /// </summary>
        public unsafe void Rotate(float aBearingDelta, float aPitchDelta) {
            if (!mEnabled) {
                return;
            }
            mPitchAngle = Math.Max(0.0, Math.Min(90.0, mPitchAngle + aPitchDelta));
            Module1.RotateProjector(mProjector, aBearingDelta, mPitchAngle);
        }
        /// <summary>
        /// A new scale resets the projector's pitch, so the 3D view puts its own back.
        /// </summary>
        private void ScaleUpdated() {
            Rotate(0f, 0f);
        }
        /// <summary>
        /// Arrows move the view; with Shift, left and right turn it and up and down tilt it (3D).
        /// Plus and minus zoom in and out one level.
        /// </summary>
        private unsafe void HandleKeyDown(object aSender, KeyEventArgs aArgs) {
            if (!mEnabled) {
                return;
            }
            bool vTurn = aArgs.Shift;
            switch (aArgs.KeyCode) {
                case Keys.Left:
                    if (vTurn) RotateLeft(); else MoveLeft();
                    break;
                case Keys.Right:
                    if (vTurn) RotateRight(); else MoveRight();
                    break;
                case Keys.Up:
                    if (vTurn && Is3DViewControl()) Rotate(0f, gcPitchAngleDelta); else MoveUp();
                    break;
                case Keys.Down:
                    if (vTurn && Is3DViewControl()) Rotate(0f, -gcPitchAngleDelta); else MoveDown();
                    break;
                case Keys.Add:
                case Keys.Oemplus:
                    Module1.ZoomScale(mScaleControl, true);
                    break;
                case Keys.Subtract:
                case Keys.OemMinus:
                    Module1.ZoomScale(mScaleControl, false);
                    break;
                default:
                    return;
            }
            aArgs.Handled = true;
        }
        /// <summary>
        /// Wheel forward zooms in, backward zooms out.
        /// </summary>
        private unsafe void HandleMouseWheel(object aSender, MouseEventArgs aArgs) {
            if (mEnabled && aArgs.Delta != 0) {
                Module1.ZoomScale(mScaleControl, aArgs.Delta > 0);
            }
        }
        private void ReleaseResources() {
            if (Is3DViewControl()) {
                Module1.GetMapProductsController().Events().ScaleUpdated -= new ScaleUpdatedHandler_t(ScaleUpdated);
            }
            mParentController.KeyDown -= new KeyEventHandler(HandleKeyDown);
            mParentController.MouseWheel -= new MouseEventHandler(HandleMouseWheel);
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
