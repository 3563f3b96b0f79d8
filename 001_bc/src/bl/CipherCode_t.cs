/*
 * Owns a disposable mCode and exposes, through Code, the gh pointer reached by dereferencing it.
 * Dispose(true) runs the empty Destroy, then disposes mCode in a finally. The finalizer path
 * leaves mCode alone.
 */
using clr;
using std;

namespace bl {
    class CipherCode_t: System.IDisposable {
         ~CipherCode_t() {
            Dispose(false);
        }
        public void Destroy()
        {
        }
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]  bool disposing)
        {
             if (disposing) {
                  try {
                     Destroy();
                 } finally {
                    mCode.Dispose();
                }
            }
        }
        public void Dispose()
        {
             Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        public unsafe gh* Code()
        {
             gh* code = avz.op_PointerDereference(mCode);
            return code;
        }
        private readonly avz mCode;
    }
}
