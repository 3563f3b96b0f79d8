using System;

namespace bc
{
	/// <summary>
	/// The base of the searches (GeoCacheSearch_t): disposable, each derived search releasing its
	/// own part before this one.
	/// </summary>
	internal class Search_t : IDisposable
	{
		protected virtual void Dispose(bool aDisposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
