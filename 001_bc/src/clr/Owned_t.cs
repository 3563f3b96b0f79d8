using System;

namespace clr
{
	/// <summary>
	/// Sole owner of a native object: Reset frees the one it holds (through delete) and takes the
	/// new one; Dispose frees it.
	/// </summary>
	internal unsafe class Owned_t<T> : IDisposable where T : unmanaged
	{
		private T* mPtr;

		public T* Get()
		{
			return mPtr;
		}

		public void Reset()
		{
			Reset(null);
		}

		/// <summary>Callers hand the pointer as the 32-bit int the code keeps pointers in (0 for none).</summary>
		public void Reset(int aPtr)
		{
			Reset((T*)aPtr);
		}

		public void Reset(T* aPtr)
		{
			T* vOld = mPtr;
			mPtr = aPtr;
			if (vOld != null && vOld != aPtr)
			{
				Module1.delete(vOld);
			}
		}

		public void Dispose()
		{
			Reset(null);
			GC.SuppressFinalize(this);
		}
	}
}
