using System;

namespace msclr
{
	/// <summary>
	/// The C++/CLI helper library's auto_handle: sole owner of a managed object, which it disposes
	/// when it is reset to another object or disposed itself. Release hands the object on and
	/// leaves the handle empty.
	/// </summary>
	internal class auto_handle<T> : IDisposable where T : class, IDisposable
	{
		private T mHandle;

		public auto_handle()
		{
		}

		public auto_handle(T aHandle)
		{
			mHandle = aHandle;
		}

		/// <summary>
		/// Takes the object over from aOther, which is left empty.
		/// </summary>
		public auto_handle(auto_handle<T> aOther)
		{
			mHandle = aOther.Release();
		}

		public T Get()
		{
			return mHandle;
		}

		public T op_MemberSelection()
		{
			return mHandle;
		}

		public T op_Implicit()
		{
			return mHandle;
		}

		public T Release()
		{
			T vHandle = mHandle;
			mHandle = null;
			return vHandle;
		}

		public void Reset(T aHandle)
		{
			if (!ReferenceEquals(mHandle, aHandle))
			{
				T vOld = mHandle;
				mHandle = aHandle;
				if (vOld != null)
				{
					vOld.Dispose();
				}
			}
		}

		public void Reset()
		{
			Reset(null);
		}

		public void Dispose()
		{
			Reset(null);
			GC.SuppressFinalize(this);
		}
	}
}
