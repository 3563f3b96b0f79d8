using System;

using System.Windows.Forms;

namespace NativeInterop
{
    partial class PreserveFocus_t : IDisposable
    {
        public PreserveFocus_t()
        {
        }

        #region Fields
        /// <summary>
        /// Taken when the object is constructed, so a using block records whichever form was active
        /// before the work inside it begins.
        /// </summary>
        private Form mActiveForm = System.Windows.Forms.Form.ActiveForm;
        #endregion

        #region IDisposable Members

        protected virtual void Dispose(bool A_0)
        {
            // Focus is restored only on an explicit Dispose, never from a finalizer, because UI
            // objects must not be touched off the UI thread.
            if (A_0)
            {
                // Dispose managed resources.
                RestoreFocus();
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // No finalizer is declared, so this call is a formality of the pattern.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
