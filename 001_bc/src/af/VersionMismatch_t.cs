/*
 * Exception that carries a DLL path, read through DllPath; no message is passed to the base
 * Exception.
 */
using System;

namespace af {
    class VersionMismatch_t: Exception {
        public VersionMismatch_t(string aDllPath) {
            mDllPath = aDllPath;
            return;
        }
        public string DllPath {
            get {
                return mDllPath;
            }
        }
        protected string mDllPath;
    };
}
