using System;

namespace bc
{
	/// <summary>
	/// The transfer manager's hold on the asynchronous file transfer that it tracks; the
	/// manager releases it when it is disposed. (The native slot struct global::avj is another
	/// type of the same name.)
	/// </summary>
	internal sealed class avj : IDisposable
	{
		public void Dispose()
		{
		}
	}
}
