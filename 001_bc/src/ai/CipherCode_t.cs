/*
 * Owns one native cipher code through the akh wrapper, hands out a raw pointer to it, and releases
 * the wrapper on disposal.
 */
using System;
using clr;

namespace ai
{
    internal class CipherCode_t : IDisposable
    {
        private readonly akh mCode;

        /// <summary>
        /// The pointer is read through mCode, which Dispose releases, so do not use it after this
        /// object is disposed.
        /// </summary>
        public unsafe std.fu* Code()
        {
            var ret_ = akh.op_PointerDereference(mCode);
            return ret_;
        }

        public void ReleaseManaged()
        {
        }

        protected virtual void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    this.ReleaseManaged();
                }
                finally
                {
                    // Runs in finally, so the wrapper is released even if ReleaseManaged throws.
                    mCode.Dispose();
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
