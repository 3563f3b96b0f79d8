/*
 * Owns one DrivingDirectionsLineFormatter_t for the page that holds it. Reset swaps in a new
 * formatter and disposes the one it replaces, op_MemberSelection hands out the current one, and
 * Dispose follows the usual split between the disposing and non-disposing paths.
 */
using bc;
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace NativeInterop
{
    internal partial class FormatterHandle : System.IDisposable
    {
        private DrivingDirectionsLineFormatter_t mHandle;

        public FormatterHandle()
        {
        }

        public void Reset(DrivingDirectionsLineFormatter_t aHandle)
        {
            DrivingDirectionsLineFormatter_t oldHandle = mHandle;

            // Only a different, non-null formatter is disposed, so a caller can pass the held
            // formatter back in without destroying it.
            if (aHandle != oldHandle && oldHandle != null)
            {
                oldHandle.Dispose();
            }

            mHandle = aHandle;
        }

        public void Reset()
        {
            // After this, op_MemberSelection returns null until a new formatter is set.
            Reset(null);
        }

        public DrivingDirectionsLineFormatter_t op_MemberSelection()
        {
            return mHandle;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
            else
            {
                ReleaseNativeResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            global::System.GC.SuppressFinalize((object)this);
        }
    }
}
