using System;

namespace bc
{
	/// <summary>
	/// An optional value of a plain type: unknown until one is given. A known value lives in the
	/// native heap, so Value() hands out a stable pointer; Dispose frees it.
	/// </summary>
	internal unsafe class TypedValue<T> : IDisposable where T : unmanaged
	{
		private T* mValue;

		/// <summary>An unknown value.</summary>
		public TypedValue()
		{
		}

		public TypedValue(T aValue)
		{
			Set(aValue);
		}

		/// <summary>A copy of another value, unknown when that one is null or unknown.</summary>
		public TypedValue(TypedValue<T> aOther)
		{
			op_Assign(aOther);
		}

		public bool IsKnown()
		{
			return mValue != null;
		}

		/// <summary>The value's address, null while it is unknown.</summary>
		public T* Value()
		{
			return mValue;
		}

		public void Set(T aValue)
		{
			if (mValue == null)
			{
				mValue = (T*)Module1.@new((uint)sizeof(T));
			}
			*mValue = aValue;
		}

		public void Clear()
		{
			T* vValue = mValue;
			mValue = null;
			if (vValue != null)
			{
				Module1.delete((int)vValue);
			}
		}

		/// <summary>Takes the other's value, or becomes unknown when it has none.</summary>
		public void op_Assign(TypedValue<T> aOther)
		{
			if (aOther != null && aOther.IsKnown())
			{
				Set(*aOther.Value());
			}
			else
			{
				Clear();
			}
		}

		public void Dispose()
		{
			Clear();
			GC.SuppressFinalize(this);
		}

		~TypedValue()
		{
			Clear();
		}
	}
}
