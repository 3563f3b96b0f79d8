/*
 * Wraps a SolidBrush so it can be released through IDisposable. Dispose() runs Dispose(true),
 * which calls ReleaseBrushHandle, and then suppresses the finalizer. If Dispose() is never called,
 * the finalizer runs Dispose(false), which calls FinalizeBrushHandle instead.
 */
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;

namespace NativeInterop
{
    internal partial class GdiBrushHandle : IDisposable
    {
        private SolidBrush mHandle;

        public GdiBrushHandle(SolidBrush aHandle)
        {
            this.mHandle = aHandle;
        }

        ~GdiBrushHandle()
        {
            this.Dispose(false);
        }

        public SolidBrush Get()
        {
            return this.mHandle;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ReleaseBrushHandle();
            }
            else
            {
                this.FinalizeBrushHandle();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
