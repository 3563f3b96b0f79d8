/*
 * Base for area wrappers that gives them the standard dispose pattern; its own Dispose(bool) does
 * nothing.
 */
using System;

namespace NativeInterop
{
	internal abstract class AreaIntf_t : IDisposable
	{
		public AreaIntf_t()
		{
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
