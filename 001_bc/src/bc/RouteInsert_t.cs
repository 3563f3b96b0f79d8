/*
 * An abstract route insertion mode bound to a drawing tool that Initialize supplies. Select
 * subscribes three handlers to the active data manager's route events and Deselect removes them,
 * so the two calls must be paired. Before the active route changes, the tool's drawing is
 * completed, and an update or a deletion aborts it through the overridable AbortDrawing.
 * Subclasses supply the insert steps CanInsert, Start, AddPoints, CanContinueAdding and Finish,
 * along with the tooltip and popup choices.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using App.Core;

namespace bc
{
    internal abstract class RouteInsert_t : RouteEditor_t, FeatureInsertIntf_t
    {
        /// <summary>
        /// This is null until Initialize is called, and both of its uses check for that, so events
        /// arriving earlier do nothing.
        /// </summary>
        private FeatureDrawingUpdateIntf_t mTool;

        public RouteInsert_t()
        {
            mTool = null;
        }

        private void ownmemd_RouteInsert_t()
        {
        }

        public virtual void Initialize(FeatureDrawingUpdateIntf_t aTool)
        {
            mTool = aTool;
        }

        public virtual ToolDomain_t ToolDomain()
        {
            return ToolDomain_t.ROUTE_DOMAIN;
        }

        public virtual void Select()
        {
            // Each Select adds new handlers, so calling it twice without a Deselect subscribes
            // twice and every event then runs its handler twice.
            Module1.GetActiveDataManager().Events().BeforeActiveRouteChange += new ActiveDataEventHandler_t(HandleRouteChanged);
            Module1.GetActiveDataManager().Events().ActiveRouteUpdated += new ActiveDataEventHandler_t(HandleRouteUpdated);
            Module1.GetActiveDataManager().Events().ActiveRouteDeleted += new ActiveDataEventHandler_t(HandleRouteDeleted);
        }

        public virtual void Deselect()
        {
            // Removing works with fresh delegate objects because delegates compare equal by target
            // and method.
            Module1.GetActiveDataManager().Events().BeforeActiveRouteChange -= new ActiveDataEventHandler_t(HandleRouteChanged);
            Module1.GetActiveDataManager().Events().ActiveRouteUpdated -= new ActiveDataEventHandler_t(HandleRouteUpdated);
            Module1.GetActiveDataManager().Events().ActiveRouteDeleted -= new ActiveDataEventHandler_t(HandleRouteDeleted);
        }

        public virtual bool DisplayAnnotatedRubberBand()
        {
            return Module1.GetApplicationFeatures().DisplayAnnotatedRubberBandForRoutes();
        }

        public abstract bool SupportsDragging();

        protected unsafe virtual void AbortDrawing()
        {
            // A subclass override can run its own cleanup or skip this call entirely, and
            // CommonRouteInsert_t skips it while adding.
            FeatureDrawingUpdateIntf_t t = mTool;
            if (t != null)
            {
                t.AbortDrawing();
            }
        }

        protected void HandleRouteUpdated()
        {
            // Going through the virtual AbortDrawing lets a subclass extend or suppress the abort.
            AbortDrawing();
        }

        protected void HandleRouteChanged()
        {
            FeatureDrawingUpdateIntf_t t = mTool;
            if (t != null)
            {
                // A pending route switch completes the drawing rather than aborting it.
                t.CompleteDrawing();
            }
        }

        protected void HandleRouteDeleted()
        {
            AbortDrawing();
        }

        public abstract unsafe bool CanInsert(geo.Position_t* aSearchPosition, geo.Polyline_t* aInsertLine,
                                              Tool_t.ToolTarget_t aTarget);

        public abstract unsafe bool Start(geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget,
                                          NearestResult* aNearestResultIntf);

        public abstract bool CanContinueAdding();

        public abstract unsafe bool AddPoints(geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget,
                                              NearestResult* aNearestResultIntf);

        public abstract void Finish();

        public abstract bool DisplayPopupList();

        public abstract unsafe NativeInterop.MapTooltipIntf_t CreateTooltip(geo.Position_t* A_0, Tool_t.ToolTarget_t A_1);

        //Dispose
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // Dispose(true) returns from inside try, but the finally block still calls
            // base.Dispose(true), and Dispose(false) goes straight to base.Dispose(false).
            if (A_0)
            {
                try
                {
                    ownmemd_RouteInsert_t();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            base.Dispose(false);
        }
    }
}
