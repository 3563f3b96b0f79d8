/*
 * Holds one GraphicsPath and disposes it when Reset swaps in a different object or null. Dispose()
 * runs DestroyHandle and suppresses finalization, while Dispose(false) goes to FinalizeHandle
 * instead. op_Implicit returns one of two values, depending on whether a path is held.
 */
using System;

namespace NativeInterop
{
    using System.Security.Permissions;
    using System.Runtime.ConstrainedExecution;
    using System.Runtime.Versioning;
    using System.Runtime;

    internal partial class GraphicsPathHandle : IDisposable
    {
        private System.Drawing.Drawing2D.GraphicsPath mHandle;

        public System.Drawing.Drawing2D.GraphicsPath Get()
        {
            return mHandle;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DestroyHandle();
            }
            else
            {
                FinalizeHandle();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // The handle has been released explicitly, so the runtime need not call a finalizer
            // for this object.
            GC.SuppressFinalize(this);
        }

        public GraphicsPathHandle()
        {
        }

        /// <summary>
        /// Passing the object already held only reassigns it, so the stored path is never disposed
        /// while it is kept; any other value, null included, disposes the old path first.
        /// </summary>
        public void Reset(System.Drawing.Drawing2D.GraphicsPath aHandle)
        {
            System.Drawing.Drawing2D.GraphicsPath aTemp;

            // 新規ハンドルが異なる場合

            if (!Object.ReferenceEquals(aHandle, mHandle)
                && mHandle != null)
            {
                aTemp = mHandle;
                // 旧ハンドルを開放する
                aTemp.Dispose();
            }

            mHandle = aHandle;
        }

        public void Reset()
        {
            Reset(null);
        }

        public string op_Implicit()
        {
            if (mHandle == null)
            {
                return msclr._detail_class._safe_false;
            }
            return msclr._detail_class._safe_true;
        }
    }
}
