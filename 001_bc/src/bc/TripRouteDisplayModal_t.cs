/*
 * Defines a 24-byte native struct and a managed proxy that writes dialog positions into it.
 * HandleDialogMoved stores the point's X and Y in the struct, and detach breaks the link so that
 * later calls throw instead of writing.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Trip route display modal type.
    /// </summary>
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct TripRouteDisplayModal_t
    {
        /// <summary>
        /// Delegate proxy type.
        /// </summary>
        public class delegate_proxy_type
        {
            /// <summary>
            /// Raw pointer into the native struct; set by the constructor and cleared by detach.
            /// </summary>
            private unsafe TripRouteDisplayModal_t* m_p_native_target;

            public unsafe delegate_proxy_type(TripRouteDisplayModal_t* pNativeTarget)
            {
                m_p_native_target = pNativeTarget;
            }

            /// <summary>
            /// Its single Point parameter matches FormMoveHandler_t, so it can be attached to
            /// TripRouteCalculationDialog.FormMoved.
            /// </summary>
            public unsafe void HandleDialogMoved(Point arg0)
            {
                // After detach, or when built with a null target, this throws
                // ArgumentNullException and nothing is written.
                if (m_p_native_target == null)
                    throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
                Point arg0_1 = arg0;
                // X is written as an int at byte offset 16 and Y at offset 20, filling the last 8
                // of the struct's 24 bytes.
                TripRouteDisplayModal_t* pInstance = m_p_native_target;
                *(int*)((byte*)pInstance + 16) = arg0_1.X;
                *(int*)((byte*)pInstance + 20) = arg0_1.Y;
            }

            public unsafe void detach()
            {
                // Once this is set to null, any further HandleDialogMoved call throws rather than
                // touching native memory.
                m_p_native_target = null;
            }
        }
    }

}
