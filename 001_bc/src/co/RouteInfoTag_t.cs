/*
 * Tags a route with the Guid of its display group and a native route id held by the su wrapper,
 * which is released on disposal.
 */
using System;
using clr;

namespace co
{
    internal class RouteInfoTag_t : IDisposable
    {
        private Guid mDisplayGroupId;
        private readonly su mRouteId;

        public Guid DisplayGroupId
        {
            get
            {
                return mDisplayGroupId;
            }
        }

        /// <summary>
        /// The pointer comes from the wrapper that Dispose releases, so read it only while the tag
        /// is alive.
        /// </summary>
        public unsafe gdb.RouteId_t* RouteId
        {
            get
            {
                var ret_ = mRouteId.Get();
                return ret_;
            }
        }

        public void ReleaseManaged()
        {
        }

        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    this.ReleaseManaged();
                }
                finally
                {
                    // In finally, so the route id is released even if ReleaseManaged throws.
                    mRouteId.Dispose();
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
