/*
 * Base for route editing tools, using the standard dispose pattern: Dispose() calls Dispose(true)
 * and suppresses finalization. PreserveCursorPosition defaults to false for subclasses to
 * override.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
    internal class RouteEditor_t : IDisposable
    {
        public RouteEditor_t()
        {
        }

        private void ownmemd_bc_RouteEditor_t()
        {
        }

        protected virtual bool PreserveCursorPosition()
        {
            return false;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // Only the true branch does any work, so Dispose(false) does nothing at this level.
            if (A_0)
            {
                ownmemd_bc_RouteEditor_t();
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
