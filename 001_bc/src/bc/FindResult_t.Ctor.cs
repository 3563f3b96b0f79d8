namespace bc
{
	internal partial class FindResult_t
	{
		/// <summary>A result owns its native result and starts with no image, rank or relevance.</summary>
		protected unsafe FindResult_t(fnd.ResultIntf_t* aResult, ResultType_t aResultType)
		{
			mResult = new NativeInterop.NativeResultHandle(aResult);
			mResultType = aResultType;
		}

		/// <summary>The found item's name, as the search engine gives it.</summary>
		public unsafe string Name
		{
			get { return Module1.GetResultName(mResult.Get()); }
		}

		/// <summary>The text a results list shows for the result.</summary>
		public unsafe string ResultLabel
		{
			get { return Module1.GetResultLabel(mResult.Get()); }
		}

		/// <summary>The index of the result's map symbol.</summary>
		public unsafe int SymbolIndex
		{
			get { return Module1.GetResultSymbolIndex(mResult.Get()); }
		}
	}
}
