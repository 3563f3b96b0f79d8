/*
 * Singleton that allocates a native unlock-events observer bound to itself and republishes
 * unlock-code changes through the UnlockCodesUpdated event.
 */
using System;

using NativeInterop;
using App.Core;

namespace bc
{
    /// <summary>
    /// Singleton implementation for UnlockEvents_t
    /// </summary>
    class UnlockEvents_t : NativeInterop.Singleton_t<UnlockEvents_t> 
    {
        #region public methods

        public event UnlockUpdateHandler_t UnlockCodesUpdated;

        public void OnUnlockCodesUpdated()
        {
            // Copying the delegate into a local first keeps a concurrent unsubscribe between the
            // null test and the call from causing a null dereference.
            UnlockUpdateHandler_t handler = UnlockCodesUpdated;
            if (handler != null)
            {
                handler();
            }                
        }

        #endregion

        #region constructors

        private unsafe UnlockEvents_t()
        {
            // Raw memory sized by Marshal.SizeOf is allocated first, and the observer is then
            // built in place with this instance. If construction throws, the block is freed and
            // the exception rethrown. If allocation returns null, mObserver stays null.
            UnlockEventsObserver_t* observer = (UnlockEventsObserver_t*)Module1.@new((uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(UnlockEventsObserver_t)));
            try
            {
                if (observer != null)
                {
                    mObserver = Module1.Create_UnlockEventsObserver(observer, this);
                }
                else
                {
                    mObserver = null;
                }
            }
            catch (Exception)
            {
                Module1.delete(observer);
                throw;
            }
        }

        #endregion

        #region private data

        private unsafe UnlockEventsObserver_t* mObserver;

        #endregion

    } // class
}// namespace
