using System;
using System.Runtime.InteropServices;
using Standard;
using geo;
using NativeInterop;

namespace bc
{
    internal partial class CityFinder_t : IDisposable
    {
        private unsafe CityFinderImpl_t* mImpl;
        
        public unsafe CityFinder_t()
        {
            mImpl = null;
        }
        
        /// <summary>
        /// Finding is supported exactly when a native implementation is attached. The constructor
        /// leaves mImpl null, so a new finder reports false.
        /// </summary>
        public unsafe bool SupportsFinding
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool theSupported;
                
                if (mImpl == null)
                {
                    theSupported = false;
                }
                else
                {
                    theSupported = true;
                }
                return theSupported;
            }
        }
        
        /// <summary>
        /// Only explicit disposal calls Destroy. The finalizer path does nothing here.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
        }
        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
    }
    
}
