/*
 * Holds a StringFormat and releases it by one of two paths. An explicit Dispose() calls
 * ReleaseStringFormatHandle and then suppresses finalization, so the finalizer does not run
 * afterwards. A finalizer run with no earlier Dispose() calls FinalizeStringFormatHandle.
 */
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;

namespace NativeInterop
{
    internal partial class GdiStringFormatHandle : IDisposable
    {
        private StringFormat mHandle;

        public GdiStringFormatHandle(StringFormat aHandle)
        {
            this.mHandle = aHandle;
        }

        ~GdiStringFormatHandle()
        {
            this.Dispose(false);
        }

        public StringFormat Get()
        {
            return this.mHandle;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ReleaseStringFormatHandle();
            }
            else
            {
                this.FinalizeStringFormatHandle();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
