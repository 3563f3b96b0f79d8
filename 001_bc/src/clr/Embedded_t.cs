using System;

namespace clr
{
	/// <summary>
	/// A native object embedded in a managed class: the constructor allocates it (zeroed, in the
	/// native heap below 2 GB), op_PointerDereference hands out its address, and Dispose frees it.
	/// </summary>
	internal unsafe class Embedded_t<T> : IDisposable where T : unmanaged
	{
		private T* mPtr;

		public Embedded_t()
		{
			mPtr = (T*)Module1.@new((uint)sizeof(T));
			for (int i = 0; i < sizeof(T); i++)
			{
				((byte*)mPtr)[i] = 0;
			}
		}

		public static T* op_PointerDereference(Embedded_t<T> aEmbedded)
		{
			return aEmbedded.mPtr;
		}

		public T* op_MemberSelection()
		{
			return mPtr;
		}

		public void Dispose()
		{
			T* vPtr = mPtr;
			mPtr = null;
			if (vPtr != null)
			{
				Module1.delete(vPtr);
			}
			GC.SuppressFinalize(this);
		}
	}
}
