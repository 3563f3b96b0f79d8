namespace bc
{
	/// <summary>
	/// The program's shared managers as the profile reaches them: the current tool is the tool
	/// belt's selected one.
	/// </summary>
	internal class CacheManager_t : NativeInterop.Singleton_t<CacheManager_t>
	{
		private CacheManager_t()
		{
		}

		public Tool_t CurrentTool
		{
			get { return Module1.GetToolBelt().GetTool(Module1.GetToolBelt().SelectedType); }
		}
	}
}
