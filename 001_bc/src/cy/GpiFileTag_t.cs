/*
 * Wraps a native handle to a GPI file manager item, returns the item pointer through GpiFileItem,
 * and releases the handle on disposal.
 */
namespace cy {
    using poi = global::poi;

    internal class GpiFileTag_t : System.IDisposable {
        private readonly clr.bsz mGpiFileItem;

        public unsafe poi::GpiFileManagerItem_t* GpiFileItem() {
            return clr.bsz.op_PointerDereference(mGpiFileItem);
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
                    mGpiFileItem.Dispose();
                }
            }
        }

        public void Dispose() {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }
    }
}
