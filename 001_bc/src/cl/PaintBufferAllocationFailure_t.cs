/*
 * Exception type that only passes its message on to Exception.
 */
using System;
using Microsoft.VisualC;

namespace cl
{
	internal class PaintBufferAllocationFailure_t : Exception
	{
		public PaintBufferAllocationFailure_t(string aMessage)
			: base(aMessage)
		{
		}
	}
}
