/*
 * Exception that carries a DLL path, which DllPath reads back; it sets no message of its own.
 */
namespace ab {
    using System;

    internal class VersionMismatch_t : System.Exception {
        protected string mDllPath;

        public VersionMismatch_t(string aDllPath) {
            mDllPath = aDllPath;
        }

        public string DllPath {
            get {
                return mDllPath;
            }
        }
    }
}
