/*
 * Wraps an optional native geo.Position_t where a null pointer means unknown; MakeUnknown frees it
 * through Module1.delete, and explicit Dispose does the same while the finalizer path does no
 * work.
 */
using System;

namespace NativeInterop
{
    class PositionHolder : IDisposable
    {
        unsafe geo.Position_t* mValue;

        public unsafe PositionHolder()
        {
            mValue = null;
        }

        public unsafe bool IsKnown()
        {
            return mValue != null;
        }

        public unsafe void MakeUnknown()
        {
            Module1.delete(mValue);
            // Nulling after the delete makes IsKnown return false.
            mValue = null;
        }

        #region IDisposable Members

        protected virtual void Dispose(bool aDispose)
        {
            if (aDispose)
            {
                MakeUnknown();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
