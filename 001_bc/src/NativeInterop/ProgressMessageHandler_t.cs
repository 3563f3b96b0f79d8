/*
 * Message callback that receives the control, the message text, and an error flag marshalled as
 * one byte.
 */
using System.Runtime.InteropServices;

namespace NativeInterop
{
    public delegate void ProgressMessageHandler_t( ProgressControl_t aControl, string aMessage, [MarshalAs(UnmanagedType.U1)] bool aIsError );
}
