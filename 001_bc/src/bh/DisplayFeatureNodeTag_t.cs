/*
 * Owns a native display feature through a clr.bua wrapper and exposes its raw pointer through a
 * property.
 */
using System;

namespace bh
{
    class DisplayFeatureNodeTag_t : IDisposable
    {
        private readonly clr.bua mDisplayFeature = new clr.bua();

        /// <summary>
        /// The pointer comes from the wrapper that Dispose releases, so it should not be kept past
        /// this object's lifetime.
        /// </summary>
        public unsafe map.DisplayFeature_t* DisplayFeature
        {
            get
            {
                return clr.bua.op_PointerDereference(mDisplayFeature);
            }
        }

        #region IDisposable Members

        public void OnDispose()
        {
        }

        /// <summary>
        /// OnDispose runs first, and the finally releases the wrapper even if OnDispose throws.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    OnDispose();
                }
                finally
                {
                    ((IDisposable)mDisplayFeature).Dispose();
                }
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }

}
