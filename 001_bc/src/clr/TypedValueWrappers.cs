// The adventure find filter's optional bounds: each wrapper holds its own value (unknown at
// first), takes another's with op_Assign and converts both ways to the bc value types the
// filter panel works with.
namespace clr
{
	/// <summary>
	/// Owns one bc.TypedValue&lt;T&gt;, made with the holder and disposed with it; each subclass
	/// adds the conversion from the bc type.
	/// </summary>
	internal class TypedValueHolder_t<T> : System.IDisposable where T : unmanaged
	{
		protected readonly bc.TypedValue<T> mValue = new bc.TypedValue<T>();

		public void op_Assign(TypedValueHolder_t<T> aOther)
		{
			// A null holder hands null on to the value's own op_Assign.
			mValue.op_Assign(aOther != null ? aOther.mValue : null);
		}

		public static implicit operator bc.TypedValue<T>(TypedValueHolder_t<T> aHolder)
		{
			// Returns the holder's own value object, not a new one, so that object is disposed
			// together with the holder.
			return aHolder != null ? aHolder.mValue : null;
		}

		public void Dispose()
		{
			mValue.Dispose();
		}
	}

	internal class jx : TypedValueHolder_t<uint>
	{
		public static implicit operator jx(bc.TypedValue<uint> aValue)
		{
			// Makes a new holder, which the caller owns and must dispose; its value is assigned
			// from aValue.
			jx vHolder = new jx();
			vHolder.mValue.op_Assign(aValue);
			return vHolder;
		}
	}

	internal class jy : TypedValueHolder_t<double>
	{
		public static implicit operator jy(bc.TypedValue<double> aValue)
		{
			jy vHolder = new jy();
			vHolder.mValue.op_Assign(aValue);
			return vHolder;
		}
	}

	internal class jz : TypedValueHolder_t<int>
	{
		public static implicit operator jz(bc.TypedValue<int> aValue)
		{
			jz vHolder = new jz();
			vHolder.mValue.op_Assign(aValue);
			return vHolder;
		}
	}

	internal class ka : System.IDisposable
	{
		/// <summary>
		/// The same pattern for bc.AdventureTypeValue_t, written out in full because that type is
		/// not a TypedValue&lt;T&gt;.
		/// </summary>
		private readonly bc.AdventureTypeValue_t mValue = new bc.AdventureTypeValue_t();

		public void op_Assign(ka aOther)
		{
			mValue.op_Assign(aOther != null ? aOther.mValue : null);
		}

		public static implicit operator ka(bc.AdventureTypeValue_t aValue)
		{
			ka vHolder = new ka();
			vHolder.mValue.op_Assign(aValue);
			return vHolder;
		}

		public static implicit operator bc.AdventureTypeValue_t(ka aHolder)
		{
			return aHolder != null ? aHolder.mValue : null;
		}

		public void Dispose()
		{
			mValue.Dispose();
		}
	}
}
