/*
 * Wraps a disposable clr.ayi field and hands out the std.gd pointer obtained by dereferencing it,
 * disposing that field when this object is disposed.
 */
namespace BaseCamp
{
	using System;
	using System.Runtime.InteropServices;

	internal class CipherCode_t : IDisposable
	{
		private readonly unsafe clr.ayi mCode;
		public unsafe std.gd* Code()
		{
			std.gd* code = clr.ayi.op_PointerDereference(this.mCode);
			return code;
		}
		public void Release()
		{
		}
		protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// The finally block disposes mCode even if Release throws.
				try
				{
					this.Release();
				}
				finally
				{
					((IDisposable)this.mCode).Dispose();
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
