using System;

namespace NativeInterop
{
    public partial class ProgressControl_t
    {
        /// <summary>
        /// Told when a progress control's run has ended and its events have all been raised, so
        /// the owner can drop the control.
        /// </summary>
        public interface Listener_t
        {
            void UIEventsCompleted(ProgressControl_t aProgress);
        }

        private Listener_t mListener;

        /// <summary>
        /// A progress control over a native transfer (aNative, which shows its state through the
        /// native side) that tells aListener once it has finished.
        /// </summary>
        public unsafe ProgressControl_t(void* aNative, Listener_t aListener)
            : this()
        {
            mListener = aListener;
            ProgressFinished += HandleUIEventsFinished;
        }

        private void HandleUIEventsFinished(object aSender, EventArgs aArgs)
        {
            ProgressFinished -= HandleUIEventsFinished;
            if (mListener != null)
            {
                mListener.UIEventsCompleted(this);
            }
        }
    }
}
