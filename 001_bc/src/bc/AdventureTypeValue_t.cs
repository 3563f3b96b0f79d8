using System;

namespace bc
{
	/// <summary>
	/// An adventure's type (its activity name) that may be unknown: the adventure find filter's
	/// activity choice.
	/// </summary>
	internal class AdventureTypeValue_t : IDisposable
	{
		private string mValue;

		/// <summary>An unknown type.</summary>
		public AdventureTypeValue_t()
		{
		}

		public AdventureTypeValue_t(string aValue)
		{
			mValue = aValue;
		}

		public AdventureTypeValue_t(AdventureTypeValue_t aOther)
		{
			op_Assign(aOther);
		}

		public bool IsKnown()
		{
			return mValue != null;
		}

		public string Value()
		{
			return mValue;
		}

		public void op_Assign(AdventureTypeValue_t aOther)
		{
			mValue = aOther != null ? aOther.mValue : null;
		}

		public void Dispose()
		{
			mValue = null;
		}
	}
}
