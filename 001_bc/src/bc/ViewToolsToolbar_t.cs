/*
 * Shows one checkable toolbar button each for the pointer, hand, zoom and ruler tools, kept in
 * step with the shared ToolBelt_t singleton. A click only sets the belt's SelectedType. Which
 * button is checked is set solely by ToolChanged, which Initialize subscribes to the belt's
 * ToolChanged event and then runs once for the current tool. Initialize therefore has to be called
 * after construction before the checks follow the belt.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NativeInterop;

namespace bc {
    partial class ViewToolsToolbar_t : ClickThroughToolStrip_t {
        private ToolStripButton mHandToolButton, mZoomToolButton, mPointerToolButton,
            mRulerToolButton;
        private ImageList mImageList;
        private Container components;

        public ViewToolsToolbar_t() {
            InitializeComponent();
        }

        /// <summary>
        /// One button a view tool (pointer, hand, zoom, ruler), each selecting its tool on the
        /// tool belt; the image list is the toolbar's.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            mImageList = new ImageList(components);
            mPointerToolButton = new ToolStripButton();
            mHandToolButton = new ToolStripButton();
            mZoomToolButton = new ToolStripButton();
            mRulerToolButton = new ToolStripButton();
            SuspendLayout();
            mPointerToolButton.Name = "mPointerToolButton";
            mPointerToolButton.Text = "Pointer";
            mPointerToolButton.Click += new EventHandler(HandlePointerToolClick);
            mHandToolButton.Name = "mHandToolButton";
            mHandToolButton.Text = "Hand";
            mHandToolButton.Click += new EventHandler(HandleHandToolClick);
            mZoomToolButton.Name = "mZoomToolButton";
            mZoomToolButton.Text = "Zoom";
            mZoomToolButton.Click += new EventHandler(HandleZoomToolClick);
            mRulerToolButton.Name = "mRulerToolButton";
            mRulerToolButton.Text = "Ruler";
            mRulerToolButton.Click += new EventHandler(HandleRulerToolClick);
            ImageList = mImageList;
            Items.AddRange(new ToolStripItem[] { mPointerToolButton, mHandToolButton, mZoomToolButton, mRulerToolButton });
            Name = "ViewToolsToolbar_t";
            ResumeLayout(false);
            PerformLayout();
        }

        public void Initialize() {
            Singleton_t<ToolBelt_t>.Instance.ToolChanged += new ToolBelt_t.ToolChangedHandler_t(
                ToolChanged);
            // Runs once right away so the checks match the tool selected before subscribing.
            // Calling Initialize twice would add the handler twice.
            ToolChanged(Singleton_t<ToolBelt_t>.Instance.SelectedType);
        }

        /// <summary>
        /// Returns the button object itself, so callers can change its properties directly.
        /// </summary>
        public ToolStripButton PointerToolButton {
            get {
                return (mPointerToolButton);
            }
        }

        /// <summary>
        /// components owns mImageList, so disposing it also disposes the image list.
        /// </summary>
        protected override void Dispose(bool disposing) {
            try {
                if (disposing) {
                    if (components != null) {
                        components.Dispose();
                    }
                }
            } finally {
                base.Dispose(disposing);
            }
        }

        private void HandleHandToolClick(Object sender, EventArgs e) {
            // Checked is not set here; ToolChanged sets it.
            Singleton_t<ToolBelt_t>.Instance.SelectedType = ToolType_t.eHand;
        }

        private void HandleZoomToolClick(Object sender, EventArgs e) {
            Singleton_t<ToolBelt_t>.Instance.SelectedType = ToolType_t.eZoom;
        }

        private void HandlePointerToolClick(Object sender, EventArgs e) {
            Singleton_t<ToolBelt_t>.Instance.SelectedType = ToolType_t.ePointer;
        }

        private void HandleRulerToolClick(Object sender, EventArgs e) {
            Singleton_t<ToolBelt_t>.Instance.SelectedType = ToolType_t.eRuler;
        }

        /// <summary>
        /// Clears all four checks before setting one, so at most one button is checked. Track,
        /// route and waypoint tools fall through to break and leave none checked; for example,
        /// eTrackCreate shows no button pressed.
        /// </summary>
        private void ToolChanged(ToolType_t aTool) {
            // Uncheck all buttons
            mHandToolButton.Checked = false;
            mZoomToolButton.Checked = false;
            mPointerToolButton.Checked = false;
            mRulerToolButton.Checked = false;
            // Check the right button.
            switch (aTool) {
                case ToolType_t.ePointer:
                    mPointerToolButton.Checked = true;
                    break;
                case ToolType_t.eHand:
                    mHandToolButton.Checked = true;
                    break;
                case ToolType_t.eZoom:
                    mZoomToolButton.Checked = true;
                    break;
                case ToolType_t.eTrackCreate:
                case ToolType_t.eTrackInsert:
                case ToolType_t.eTrackDivide:
                case ToolType_t.eTrackErase:
                case ToolType_t.eTrackMovePoint:
                case ToolType_t.eAutoRouteCreate:
                case ToolType_t.eAutoRouteInsert:
                case ToolType_t.eAutoRouteDivide:
                case ToolType_t.eAutoRouteErase:
                case ToolType_t.eMarineRouteCreate:
                case ToolType_t.eMarineRouteInsert:
                case ToolType_t.eMarineRouteDivide:
                case ToolType_t.eMarineRouteErase:
                case ToolType_t.eMarineRouteMovePoint:
                case ToolType_t.eWaypointCreate:
                case ToolType_t.eWaypointMovePoint:
                    break;
                case ToolType_t.eRuler:
                    mRulerToolButton.Checked = true;
                    break;
            }
        }
    }
}
