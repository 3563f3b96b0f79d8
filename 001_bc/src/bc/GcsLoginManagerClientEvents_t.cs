/*
 * Lets code subscribe to three login events, one carrying a native username string and two with no
 * arguments, and fires them on request. Each event keeps its handlers in a private delegate field.
 * The add and remove accessors change that field under a lock. Both the protected raise_ methods
 * and the public On methods read the field once and invoke it only if something is subscribed.
 */
using System;


namespace bc
{
    internal class GcsLoginManagerClientEvents_t
    {
        /// <summary>
        /// The username arrives as a raw native string pointer and is passed to handlers unchanged.
        /// </summary>
        public unsafe delegate void GcsLoginEventHandler_t(std.hc* aUsername);

		[System.Runtime.CompilerServices.SpecialName]
        protected unsafe void raise_DidLogin(std.hc* value0)
        {
            // Copying to a local first means a removal on another thread between the null check
            // and the call cannot leave a null delegate to invoke.
            GcsLoginEventHandler_t handler = DidLoginEvent;
            if (handler != null)
            {
                handler(value0);
            }
        }

        public event GcsLoginEventHandler_t DidLogin
        {
			// Synchronized locks on this instance, so concurrent subscribes and unsubscribes to
			// the three events cannot lose each other's changes.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
                // Combine with a null field yields just the new handler, and Remove of the last
                // handler sets the field back to null.
                DidLoginEvent = (GcsLoginEventHandler_t)System.Delegate.Combine(DidLoginEvent, value);
			}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
			{
                DidLoginEvent = (GcsLoginEventHandler_t)System.Delegate.Remove(DidLoginEvent, value);
            }
        }

        public delegate void GcsLoginManagerEventHandler_t();

		[System.Runtime.CompilerServices.SpecialName]
        protected void raise_DidCancelLogin()
        {
            GcsLoginManagerEventHandler_t handler = DidCancelLoginEvent;
            if (handler != null)
            {
                handler();
            }
        }

        public event GcsLoginManagerEventHandler_t DidCancelLogin
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
                DidCancelLoginEvent = (GcsLoginManagerEventHandler_t)System.Delegate.Combine(DidCancelLoginEvent, value);
			}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
			{
                DidCancelLoginEvent = (GcsLoginManagerEventHandler_t)System.Delegate.Remove(DidCancelLoginEvent, value);
			}
        }

		[System.Runtime.CompilerServices.SpecialName]
        protected void raise_DidLogout()
        {
            GcsLoginManagerEventHandler_t handler = DidLogoutEvent;
            if (handler != null)
            {
                handler();
            }
        }

        public event GcsLoginManagerEventHandler_t DidLogout
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
                DidLogoutEvent = (GcsLoginManagerEventHandler_t)System.Delegate.Combine(DidLogoutEvent, value);
			}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
			{
                DidLogoutEvent = (GcsLoginManagerEventHandler_t)System.Delegate.Remove(DidLogoutEvent, value);
			}
        }

		private GcsLoginEventHandler_t DidLoginEvent;

        private GcsLoginManagerEventHandler_t DidCancelLoginEvent;

        private GcsLoginManagerEventHandler_t DidLogoutEvent;

        /// <summary>
        /// Does the same as raise_DidLogin but is public. Handlers run on the calling thread in
        /// subscription order, and an exception in one stops the rest.
        /// </summary>
        public unsafe void OnDidLogin(std.hc* aUsername)
        {
            GcsLoginEventHandler_t handler = DidLoginEvent;
            if (handler != null)
            {
                handler(aUsername);
            }
        }

        public void OnDidCancelLogin()
        {
            GcsLoginManagerEventHandler_t handler = DidCancelLoginEvent;
            if (handler != null)
            {
                handler();
            }
        }

        public void OnDidLogout()
        {
            GcsLoginManagerEventHandler_t handler = DidLogoutEvent;
            if (handler != null)
            {
                handler();
            }
        }
    }
}
