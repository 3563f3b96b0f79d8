using System;
namespace am { class PaintBufferAllocationFailure_t : Exception { public PaintBufferAllocationFailure_t(string aMessage) : base(aMessage) { } } }
