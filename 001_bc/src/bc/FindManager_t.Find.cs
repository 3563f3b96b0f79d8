namespace bc
{
	/// <summary>
	/// The native find manager hands a search that a panel asks it for to the find controller,
	/// which runs it and shows its results.
	/// </summary>
	internal partial struct FindManager_t
	{
		public void Find(FindFilter_t aFilter)
		{
			Module1.GetFindController().Find(aFilter);
		}
	}
}
