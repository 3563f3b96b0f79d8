/*
 * Holds a device and a set of possible tracks kept in a clr.ahq wrapper, which Dispose releases.
 */
using System;

namespace cc
{
    class NotifyResult_t : IDisposable
    {
        private bc.DataDevice_t mDevice;
        private readonly clr.ahq mPossibleTracks = new clr.ahq();

        public bc.DataDevice_t Device
        {
            get
            {
                return mDevice;
            }
        }

        /// <summary>
        /// Returns the owned wrapper itself rather than a copy, so callers see the same instance
        /// that Dispose disposes.
        /// </summary>
        public clr.ahq PossibleTracks
        {
            get
            {
                return mPossibleTracks;
            }
        }

        #region IDisposable Members

        public void OnDispose()
        {
        }

        /// <summary>
        /// OnDispose runs before the wrapper is released, and the finally disposes the wrapper even
        /// if OnDispose throws.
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
                    ((IDisposable)mPossibleTracks).Dispose();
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
