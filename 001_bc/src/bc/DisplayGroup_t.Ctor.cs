using System;
using System.Collections.Generic;

namespace bc
{
    internal abstract partial class DisplayGroup_t
    {
        /// <summary>
        /// Every group starts with its own id, an empty child list and an empty observer handle,
        /// which DatabaseEvents fills on first use.
        /// </summary>
        protected DisplayGroup_t()
        {
            groupGuid = Guid.NewGuid();
            mChildren = new List<DisplayGroup_t>();
            mDatabaseObserver = new NativeInterop.ObserverHandle();
        }

        /// <summary>
        /// A released group leaves its parent's child list.
        /// </summary>
        private void ReleaseResources()
        {
            SetParent(null);
        }
    }
}
