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
        /// Finds in the cities of aProductId from now on; a product without a city index leaves
        /// the finder without an implementation.
        /// </summary>
        public unsafe void ChangeProduct(uint aProductId)
        {
            Destroy();
            mImpl = Module1.CreateCityFinder(aProductId);
        }
        
        /// <summary>
        /// The index of the city named exactly aLocationString, uint.MaxValue when none is.
        /// </summary>
        public unsafe uint ExactCityMatch(string aLocationString)
        {
            return mImpl == null ? uint.MaxValue : Module1.ExactCityMatch(mImpl, aLocationString);
        }
        
        public unsafe void CityPosition(Position_t* aResult, uint aCityIndex)
        {
            if (mImpl != null)
            {
                Module1.CityPosition(mImpl, aCityIndex, aResult);
            }
        }
        
        /// <summary>
        /// Adds to aMatches the names of at most aMaxMatches cities that start with aText.
        /// </summary>
        public unsafe void CityMatchList(string aText, int aMaxMatches, System.Collections.Generic.List<string> aMatches)
        {
            if (mImpl != null)
            {
                Module1.CityMatchList(mImpl, aText, aMaxMatches, aMatches);
            }
        }
        
        private unsafe void Destroy()
        {
            if (mImpl != null)
            {
                Module1.DestroyCityFinder(mImpl);
                mImpl = null;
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
