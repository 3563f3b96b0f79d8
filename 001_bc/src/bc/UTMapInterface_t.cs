namespace bc
{
	/// <summary>
	/// The map interface's selection kinds: a product selection starts with its kind, and a
	/// zeroed selection (nothing chosen) is eNONE.
	/// </summary>
	internal static class UTMapInterface_t
	{
		internal enum SELECTION_TYPE
		{
			eNONE = 0,
		}
	}
}
