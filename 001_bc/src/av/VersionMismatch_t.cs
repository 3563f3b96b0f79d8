/*
 * Exception that carries the path of a DLL; its message comes from Exception's parameterless
 * constructor.
 */
using System;

namespace av
{
    class VersionMismatch_t : Exception
    {
        protected string mDllPath;

        public VersionMismatch_t(string aDllPath)
        {
            mDllPath = aDllPath;
        }

        public string DllPath
        {
            get
            {
                string dllPath = mDllPath;
                return dllPath;
            }
        }

    }

}
