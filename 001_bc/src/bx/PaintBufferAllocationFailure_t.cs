/*
 * An exception that carries only a message, with no extra data.
 */
using System;

namespace bx
{
    internal class PaintBufferAllocationFailure_t : Exception
    {
        public PaintBufferAllocationFailure_t(string aMessage) : base(aMessage)
        {
        }
    }
}
