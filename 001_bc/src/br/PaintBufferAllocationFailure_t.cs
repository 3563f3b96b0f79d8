/*
 * Exception type that only carries the message passed to its constructor.
 */
namespace br {
    using System;

    internal class PaintBufferAllocationFailure_t : System.Exception {
        public PaintBufferAllocationFailure_t(string aMessage) : base(aMessage) {
        }
    }
}
