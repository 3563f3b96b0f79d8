/*
 * Lends the held ThreadedBinaryDownloader_t pointer to callers while the handle keeps owning it.
 */
namespace NativeInterop
{
	unsafe partial class DownloaderHandle
	{
		public net.ThreadedBinaryDownloader_t* op_MemberSelection() { return mPtr; }
	}
}
