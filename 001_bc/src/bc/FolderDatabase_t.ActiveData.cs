namespace bc
{
	partial class FolderDatabase_t
	{
		/// <summary>
		/// The active data the library's data is drawn with: the program's one native active data.
		/// </summary>
		public unsafe gdb.ActiveData_t* ActiveData()
		{
			return Module1.GetActiveData().NativeActiveData();
		}
	}
}
