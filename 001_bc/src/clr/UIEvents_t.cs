/*
 * Interface for attaching a progress control with event data, and detaching it.
 */
using glo;
using clr;
using NativeInterop;

namespace clr
{
    public interface UIEvents_t
    {
        void AttachProgressControl(ProgressControl_t aSender, object aEventData);
        void DetachProgressControl(ProgressControl_t aSender);
    }
}
