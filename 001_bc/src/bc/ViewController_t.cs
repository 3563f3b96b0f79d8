using Standard;
using NativeInterop;
using App.Core;
using rgi;
using gdi;
using grp;
using scr;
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
