using System;
using System.Collections.Generic;

namespace bc
{
    internal abstract partial class DisplayGroup_t
    {
        /// <summary>
        /// Every group starts with its own id, an empty child list, an empty observer handle,
        /// which DatabaseEvents fills on first use, and its progress control, which the folder
        /// list follows for the group's transfers.
        /// </summary>
        protected DisplayGroup_t()
        {
            groupGuid = Guid.NewGuid();
            mChildren = new List<DisplayGroup_t>();
            mDatabaseObserver = new NativeInterop.ObserverHandle();
            mProgressControl = new NativeInterop.ProgressControl_t();
        }

        /// <summary>
        /// A released group leaves its parent's child list and lets its progress control go.
        /// </summary>
        private void ReleaseResources()
        {
            SetParent(null);
            mProgressControl.Dispose();
        }
    }
}
