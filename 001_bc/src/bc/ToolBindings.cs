namespace bc
{
	/// <summary>Delegates the BirdsEye download dialog queues on its own message loop.</summary>
	internal static class ToolBindings
	{
		internal delegate void DownloadDelegate_t();
	}
}
