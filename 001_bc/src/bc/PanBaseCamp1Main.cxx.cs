/*
 * Bridges managed callbacks and native structures. The proxy nested in CallbackTimer_t keeps a raw
 * pointer to a native timer and forwards each System.Timers elapsed event to
 * NativeModule.OnCallbackTimerElapsed. Once detach clears that pointer, later events are dropped.
 * NativeValue exposes copy and destroy operations that pass their pointers straight to native
 * module functions.
 */
using NativeModule = Module1;
namespace bc
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 28)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct CallbackTimer_t
    {
        public class delegate_proxy_type
        {
            private unsafe CallbackTimer_t* m_p_native_target;

            public unsafe delegate_proxy_type(CallbackTimer_t* pNativeTarget)
            {
                m_p_native_target = pNativeTarget;
            }

            public unsafe void detach()
            {
                // After detach, the proxy no longer touches the native timer, even if the timer
                // keeps firing.
                m_p_native_target = null;
            }

            public unsafe void TimerElapsed(object arg0, System.Timers.ElapsedEventArgs arg1)
            {
                // The pointer is read once into a local, so the null check and the call see the
                // same value even if detach runs on another thread in between.
                CallbackTimer_t* m_p_native_target = this.m_p_native_target;
                if (m_p_native_target != null)
                {
                    NativeModule.OnCallbackTimerElapsed(m_p_native_target, arg0, arg1);
                }
            }
        }
    }
}

namespace Standard
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 12)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeValue
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyFrom(NativeValue* aTarget, NativeValue* aSource)
        {
            // Both pointers must reference valid NativeValue storage, because the copy itself is
            // done natively.
            NativeModule.CopyNativeValue(aTarget, aSource);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Destroy(NativeValue* aValue)
        {
            NativeModule.DestroyNativeValue(aValue);
        }
    }
}
