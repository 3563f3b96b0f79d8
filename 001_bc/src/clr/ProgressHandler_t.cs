using NativeInterop;
namespace clr{public delegate void ProgressHandler_t (ProgressControl_t aControl);}
