using System.ComponentModel;

namespace bc
{
    internal class MiniMap_t : MapView2dBase_t
    {
        private System.ComponentModel.Container components = null;

        unsafe MapDisplay.GeoScaleIntf_t* mReferenceScale;
        readonly NativeInterop.ObserverRef mObserver;
        MiniMapHandTool_t mHandTool;

        /// <summary>
        /// The mini map starts without a native observer: the reference scale and the product
        /// selection reach it through ScaleUpdated and ProductChanged.
        /// </summary>
        public unsafe MiniMap_t()
        {
            InitializeComponent();
            mObserver = new NativeInterop.ObserverRef(null);
        }

        #region -= public methods =-

        public void ScreenSizeChanged()
        {
        }


        /// <summary>
        /// The mini map draws the application's products and follows the reference scale (the
        /// main map's) it is given.
        /// </summary>
        public unsafe void CreateDisplay(tdb.ProductSelection_t* aProductSelection, MapDisplay.GeoScaleIntf_t* aReferenceScale)
        {
            mReferenceScale = aReferenceScale;
            CreateDisplay(aProductSelection, MapDisplayCollection_t.Instance.MapFactory(), (map.MapCache_t*)MapDisplayCollection_t.Instance.MapCache(), default(map.Orientation_t));
            Module1.ResizeDisplay(Display2d(), ClientSize.Width, ClientSize.Height);
            // It follows the main map's scale and products; a drag pans it (its own hand tool).
            MapView_t vMaster = MapDisplayCollection_t.Instance.GetMapView();
            if (vMaster != null)
            {
                vMaster.Events().ScaleUpdated += ScaleUpdated;
            }
            MapDisplayCollection_t.Instance.SelectedMapProductChanged += HandleSelectedMapProductChanged;
            mHandTool = new MiniMapHandTool_t(this);
            ScaleUpdated();
        }

        private void HandleSelectedMapProductChanged(object aSender, System.EventArgs aArgs)
        {
            ProductChanged();
        }

        public void ProductChanged()
        {
            InvalidateView();
        }

        /// <summary>
        /// The reference scale moved: the mini map's own scale follows it.
        /// </summary>
        public unsafe void ScaleUpdated()
        {
            if (mReferenceScale != null && Display() != null)
            {
                Module1.FollowReferenceScale(Module1.DisplayScale(Display()), mReferenceScale);
                InvalidateView();
            }
        }

        #endregion

        #region -= MapView2dBase_t =-

        /// <summary>
        /// The mini map gets a 2D display of its own on the same products, with a view controller
        /// on its scale and projector, as the main 2D view does.
        /// </summary>
        protected override unsafe void CreateDisplay(
                    tdb.ProductSelection_t* aProductSelection,
                    mpl.MapFactory_t* aMapFactory,
                    map.MapCache_t* aMapCache,
                    map.Orientation_t aOrientation)
        {
            Module1.CreateMapDisplay(mDisplay, aProductSelection, aMapFactory, aMapCache, aOrientation);
            mViewController = new ViewController_t(this, Module1.DisplayScale(Display()), Module1.DisplayProjector(Display()));
        }

        #endregion

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.SuspendLayout();

            this.CausesValidation = false;

            this.ResumeLayout( false );
        }

        /// <summary>
        /// The nested finally blocks make each step run even if an earlier one throws: components
        /// first, then the base control, and the observer last. The finalizer path disposes only
        /// the base.
        /// </summary>
        protected override unsafe void Dispose( bool disposing )
        {
            if( disposing )
            {
                try
                {
                    // The mini map stops following the main map and its hand tool lets it go.
                    MapView_t vMaster = MapDisplayCollection_t.Instance.GetMapView();
                    if (vMaster != null)
                    {
                        vMaster.Events().ScaleUpdated -= ScaleUpdated;
                    }
                    MapDisplayCollection_t.Instance.SelectedMapProductChanged -= HandleSelectedMapProductChanged;
                    if (mHandTool != null)
                    {
                        mHandTool.Dispose();
                    }
                    if( components != null )
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    try
                    {
                        base.Dispose( disposing );
                    }
                    finally
                    {
                        // This runs even when base.Dispose throws, so the observer is always
                        // released on the disposing path.
                        mObserver.Dispose();
                    }
                }
            }
            else
            {
                base.Dispose( disposing );
            }
        }
    }
}
