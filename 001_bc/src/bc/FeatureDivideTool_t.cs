/*
 * Divides a feature at a division line found near the mouse. Each mouse move turns the cursor into
 * a map position and asks mFeatureDivide for a division line there. When one is found, its
 * position is stored in mLastPosition and the line is shown as a rubber band, and a later left
 * click divides at that stored position. Leaving the panel, a feature change, cancellation or an
 * inhibited panel removes the preview. DivideAt runs the same search and division straight from
 * given mouse coordinates, and Select and Deselect are forwarded to mFeatureDivide after the base.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
    internal partial class FeatureDivideTool_t : PanningTool_t
    {
        private FeatureDivideIntf_t mFeatureDivide;
        /// <summary>
        /// This is non-null only while a preview is shown, and clicks divide only then.
        /// </summary>
        private NativeInterop.RubberBandIntf_t mRubberBand;
        /// <summary>
        /// Owns the native copy of the last division position found; each hit replaces it, and it
        /// is disposed together with the tool.
        /// </summary>
        private readonly NativeInterop.PositionHandle mLastPosition;

        private void ownmemd_bc_FeatureDivideTool_t()
        {
        }

        public override void Select()
        {
            base.Select();
            mFeatureDivide.Select();
        }

        public override void Deselect()
        {
            base.Deselect();
            mFeatureDivide.Deselect();
        }

        public override void CancelRubberBanding()
        {
            StopRubberBanding();
        }

        public void FeatureChanged()
        {
            StopRubberBanding();
        }

        //RegisterHandlers 
        protected override void RegisterHandlers(Panel aControl)
        {
            base.RegisterHandlers(aControl);

            // These three handlers are added per panel and removed in UnregisterHandlers, so both
            // lists must match or a panel keeps calling into this tool after it is unregistered.
            aControl.MouseLeave += HandleMouseLeave;
            aControl.MouseMove += HandleMouseMove;
            aControl.MouseClick += HandleMouseClick;
        }

        //UnregisterHandlers
        protected override void UnregisterHandlers(Panel aControl)
        {
            base.UnregisterHandlers(aControl);

            aControl.MouseLeave -= HandleMouseLeave;
            aControl.MouseMove -= HandleMouseMove;
            aControl.MouseClick -= HandleMouseClick;
        }

        //SetCursor
        protected unsafe override void SetCursor(Panel aControl)
        {
            aControl.Cursor = Module1.GetCursorFactory().FeatureDivideTool();
        }

        private void HandleMouseLeave(object sender, EventArgs e)
        {
            StopRubberBanding();
        }

        private unsafe void HandleMouseClick(object sender, MouseEventArgs e)
        {
            Panel control = (Panel) sender;
            // Only a left click on an uninhibited panel with a live preview divides, and it uses
            // the position saved by the latest move, not the click point.
            if (!IsInhibited(control) && mRubberBand != null && e.Button == MouseButtons.Left)
            {
                Divide(control, *NativeInterop.PositionHandle.op_PointerDereference(mLastPosition));
                // The preview is removed after dividing, so the next mouse move searches again.
                StopRubberBanding();
            }
        }

        /// <summary>
        /// Asks the worker for the division line under the mouse: where one is found, its point is
        /// kept for the click and the line is shown; elsewhere the preview goes away.
        /// </summary>
        private unsafe void HandleMouseMove(object sender, MouseEventArgs e)
        {
            Panel control = (Panel)sender;
            if (IsInhibited(control))
            {
                // An inhibited panel also drops any preview left over from earlier moves.
                StopRubberBanding();
                return;
            }
            Tool_t.ToolTarget_t target = mTargets[control];
            geo.Position_t vSearch;
            // The cursor's screen coordinates become a map position through the target's
            // NearestSearch.
            Module1.ScreenToPosition(target.NearestSearch, e.X, e.Y, &vSearch);
            App.Core.DivisionLineResult vResult = default(App.Core.DivisionLineResult);
            App.Core.DivisionLineResult* result = mFeatureDivide.DivisionLine(&vResult, &vSearch, target);
            // A non-zero mFound means a line was found, and only then are mPosition and mLine
            // used.
            if (result->mFound != 0)
            {
                // The found position is copied into memory from Module1.@new, and
                // mLastPosition.Reset then holds this pointer in place of the previous one.
                geo.Position_t* vPosition = (geo.Position_t*)Module1.@new(8);
                *vPosition = result->mPosition;
                mLastPosition.Reset(vPosition);
                StartRubberBanding(&result->mLine, control);
            }
            else
            {
                StopRubberBanding();
            }
        }

        /// <summary>
        /// Divides the feature at the division point nearest the mouse, as a click on the tool
        /// would (the map menu's split).
        /// </summary>
        public unsafe void DivideAt(Panel aControl, MouseEventArgs aArgs)
        {
            // Unlike a click, this does not check IsInhibited, needs no preview, and neither reads
            // nor changes mLastPosition or the rubber band.
            Tool_t.ToolTarget_t target = mTargets[aControl];
            geo.Position_t vSearch;
            Module1.ScreenToPosition(target.NearestSearch, aArgs.X, aArgs.Y, &vSearch);
            App.Core.DivisionLineResult vResult = default(App.Core.DivisionLineResult);
            App.Core.DivisionLineResult* result = mFeatureDivide.DivisionLine(&vResult, &vSearch, target);
            if (result->mFound != 0)
            {
                Divide(aControl, result->mPosition);
            }
        }

        private unsafe void Divide(Panel aControl, geo.Position_t aPosition)
        {
            // aPosition is a local copy, so its address is valid only for the duration of this
            // call.
            mFeatureDivide.Divide(&aPosition, mTargets[aControl]);
        }

        private unsafe void StartRubberBanding(geo.Polyline_t* aPolyline, Panel aControl)
        {
            // Any existing preview is dropped first, so at most one rubber band exists at a time.
            StopRubberBanding();

            Standard.NativePositionVector* theVertices = (Standard.NativePositionVector*)((byte*)aPolyline + 4);
            // Takes the int after theVertices minus the int at theVertices, shifts the difference
            // right by 3, and goes on only if the result is at least 2: a difference of 16 gives 2
            // and draws, while 8 gives 1 and leaves no preview.
            if ((uint)((*((int*)theVertices + 1) - *(int*)theVertices) >> 3) >= 2)
            {
                Tool_t.ToolTarget_t target = mTargets[aControl];
                // The band starts at the position addressed by the first of those ints; mouse
                // tracking is turned off and then the polyline is added as vias.
                mRubberBand = target.Overlay.CreateRubberBand((geo.Position_t*)(*(int*)theVertices), 10);
                mRubberBand.TrackMouseMovement(false);
                mRubberBand.AddVias(aPolyline);
            }
        }

        private unsafe void StopRubberBanding()
        {
            // The band is disposed only if it implements IDisposable, and the field is cleared
            // either way so that later calls do nothing.
            NativeInterop.RubberBandIntf_t r = mRubberBand;
            if (r != null)
            {
                IDisposable d = r as IDisposable;
                if (d != null)
                {
                    d.Dispose();
                }
                mRubberBand = null;
            }
        }

        //handle dispose
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // On Dispose(true) the return still runs both finally blocks: the base is disposed
            // first, then mLastPosition, and mLastPosition is disposed even if the base throws.
            if (A_0)
            {
                try
                {
                    ownmemd_bc_FeatureDivideTool_t();
                    return;
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        ((IDisposable)mLastPosition).Dispose();
                    }
                }
            }
            // Dispose(false) leaves mLastPosition untouched.
            base.Dispose(false);
        }
    }
}
