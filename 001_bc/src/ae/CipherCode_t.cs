/*
 * Wraps a native handle object and exposes the pointer it holds through Code; disposing releases
 * that handle.
 */
namespace ae {
    using System;
    using std = global::std;

    internal class CipherCode_t : System.IDisposable {
        private readonly clr.atf mCode;

        public unsafe std.hc* Code() {
            return clr.atf.op_PointerDereference(mCode);
        }

        public void _Dispose() {
        }

        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool aIsDisposing) {
            if(aIsDisposing) {
                try {
                }
                finally {
                    // Release sits in finally, so it runs on every explicit Dispose even if the
                    // try block throws.
                    mCode.Dispose();
                }
            }
        }

        public void Dispose() {
            Dispose(true);
            // SuppressFinalize stops the runtime from queuing a finalizer for an object whose
            // resources are already released.
            global::System.GC.SuppressFinalize(this);
        }
    }
}
