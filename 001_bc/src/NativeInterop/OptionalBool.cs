/*
 * Models a bool that may be unknown: a null mValue means unknown, and a non-null one points to a
 * heap cell that MakeUnknown releases through Module1.delete.
 */
using System;
using System.Runtime.InteropServices;

namespace NativeInterop
{
    internal partial class OptionalBool : IDisposable
    {
        private unsafe bool* mValue;

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsKnown()
        {
            bool* unsafePtr = this.mValue;
            int num;
            if (unsafePtr == null)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            return (byte) num != 0;
        }

        public unsafe void MakeUnknown()
        {
            Module1.delete((void*) this.mValue);
            // Nulling right after the release makes IsKnown report false, and a second MakeUnknown
            // or Dispose does not pass the old address on again.
            this.mValue = null;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                this.MakeUnknown();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public unsafe OptionalBool()
        {
            this.mValue = null;
        }
    }
}
