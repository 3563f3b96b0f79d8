using System;
using System.ComponentModel;
using System.Windows.Forms;

using map;
using MapViewType_t = MapDisplay.MapViewType_t;

namespace bc
{

    ///
    /// <summary>A MapView for 2d maps.</summary>
    ///
    internal abstract partial class MapView2dBase_t : MapView_t
    {
        /// Required designer variable.
        private System.ComponentModel.Container components = null;
        protected bool mEnabled;
        // The map display.
        protected readonly NativeInterop.NativeDisplayHandle mDisplay
        = new NativeInterop.NativeDisplayHandle();

        protected MapView2dBase_t()
        {
            InitializeComponent();
        }

        protected abstract unsafe void CreateDisplay(
                    tdb.ProductSelection_t* aProductSelection,
                    mpl.MapFactory_t* aMapFactory,
                    map.MapCache_t* aMapCache,
                    map.Orientation_t aOrientation);

        ///
        /// <summary>Cause a redraw of the control.</summary>
        ///
        public void InvalidateView()
        {
            // invalidate (no background paint, okay because we clean the entire
            // rectangle out) - then update right away.
            if (IsHandleCreated)
            { Invalidate(); BeginInvoke(new ae.InvokeDelegate(Update)); }
        }

        // Public access to the native pointer.
        unsafe public MapDisplay_t* Display2d() { return NativeInterop.NativeDisplayHandle.op_PointerDereference(mDisplay); }

        // More access to the native pointer.
        unsafe public override DisplayIntf_t* Display() { return (DisplayIntf_t*)NativeInterop.NativeDisplayHandle.op_PointerDereference(mDisplay); }

        // Allocates and returns the GeoProjector. Caller must free.
        unsafe public override GeoProjectorIntf_t* Projector()
        { return Module1.GetDisplayProjector((map.Display_t*)mDisplay.op_MemberSelection()); }

        /// <summary>
        /// Detaches the resize handler first, so a late resize cannot reach a display that has
        /// already been released.
        /// </summary>
        unsafe public override void Shutdown()
        {
            Resize -= HandleResize;

            // Shutdown can be called again safely: the handle is reset to null after the first
            // release.
            if (mDisplay.Get() != null)
            {
                Module1.ShutdownMapDisplay(mDisplay.op_MemberSelection());
                mDisplay.Reset();
            }
        }

        public override void EnableDisplay()
        {
            mEnabled = true;
            InvalidateView();
        }

        public override void DisableDisplay()
        {
            mEnabled = false;
        }

        /// <summary>
        /// The display is sized to the control and redrawn.
        /// </summary>
        private unsafe void HandleResize(object aSender, EventArgs aArgs)
        {
            if (mDisplay.Get() != null)
            {
                Module1.ResizeDisplay(mDisplay.op_MemberSelection(), ClientSize.Width, ClientSize.Height);
                InvalidateView();
            }
        }

        public override string DisplayLabel { get { return ""; } }
        public override bool DisplayEnabled { get { return mEnabled;  } }

        protected virtual MapViewType_t MapViewType { get { return MapViewType_t.eClassic; } }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    if (components != null) { components.Dispose(); }
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        // The display handle is disposed last, after the base control, so nothing
                        // can paint on a display that is already freed.
                        mDisplay.Dispose();
                    }
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            //
            // MapView2dBase_t
            //
            this.CausesValidation = false;
            this.Resize += new EventHandler(HandleResize);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Left empty on purpose, because the display repaints the whole client rectangle itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // do not paint a background.. critical that we don't paint
            // the entire control block every time we get an Invalidate.
            // also useful for avoiding flicker.
        }
    }
} // bc
