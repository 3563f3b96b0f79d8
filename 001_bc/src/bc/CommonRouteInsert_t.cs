/*
 * This is a route insert mode that never drags or shows a popup list and keeps a native
 * closest-leg iterator. It can keep adding only while the active route is known and that iterator
 * holds a pointer. Tooltips are produced only while mInserting is set, and Finish clears it. A
 * route change resets the leg and aborts drawing unless mAdding is set.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace bc
{
    internal partial class CommonRouteInsert_t : RouteInsert_t
    {
        private readonly NativeInterop.NativeViaIterator mClosestLeg;
        private bool mPreserveCursorPosition;
        private bool mInserting;
        /// <summary>
        /// True while AddPoints inserts: the route's update notice is then the insert's own.
        /// </summary>
        private bool mAdding;

        private void ownmemd_bc_CommonRouteInsert_t()
        {
        }

        public override bool SupportsDragging()
        {
            return false;
        }

        public override bool DisplayPopupList()
        {
            return false;
        }

        public override unsafe bool CanContinueAdding()
        {
            // Both conditions must hold, so adding stops when there is no known active route or
            // once AbortDrawing has reset the leg.
            return Module1.GetActiveDataManager().ActiveRouteIsKnown() && mClosestLeg.Get() != null;
        }

        public override void Finish()
        {
            mInserting = false;
        }

        public override unsafe NativeInterop.MapTooltipIntf_t CreateTooltip(geo.Position_t* A_0, Tool_t.ToolTarget_t A_1)
        {
            if (mInserting)
            {
                return Module1.CreateRouteTooltip(A_0, A_1, false);
            }
            return null;
        }

        //PreserveCursorPosition
        protected override bool PreserveCursorPosition()
        {
            return mPreserveCursorPosition;
        }

        protected unsafe override void AbortDrawing()
        {
            // The insert's own change keeps the leg, which runs on from the inserted vias.
            if (mAdding)
            {
                return;
            }
            // Resetting the leg first makes CanContinueAdding false from this point on.
            mClosestLeg.Reset();
            base.AbortDrawing();
        }

        //Dispose
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                // On Dispose(true) the return still runs both finally blocks: the base is disposed
                // first, then the leg iterator, and the iterator is disposed even if the base
                // throws.
                try
                {
                    ownmemd_bc_CommonRouteInsert_t();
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
                        ((IDisposable)mClosestLeg).Dispose();
                    }
                }
            }
            // Dispose(false) leaves mClosestLeg untouched.
            base.Dispose(false);
        }
    }
}
