/*
 * Owns a native GPI file manager item through a clr.clu wrapper and exposes its raw pointer;
 * Dispose releases the wrapper.
 */
using System;
using System.Windows.Forms;

namespace ao
{
    class GpiFileTag_t : IDisposable
    {
        private readonly clr.clu mGpiFileItem = new clr.clu();

        /// <summary>
        /// The pointer comes from the wrapper that Dispose releases, so keep it no longer than this
        /// object.
        /// </summary>
        public unsafe poi.GpiFileManagerItem_t* GpiFileItem()
        {
            return clr.clu.op_PointerDereference(mGpiFileItem);
        }

        #region IDisposable Members

        public void OnDispose()
        {
        }

        /// <summary>
        /// OnDispose runs first, and the finally disposes the wrapper even if OnDispose throws.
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
                    ((IDisposable)mGpiFileItem).Dispose();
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
