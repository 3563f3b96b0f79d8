using System;

namespace bc
{
	/// <summary>
	/// A printer's hold on the print setup's map layout: it reaches the layout through
	/// op_MemberSelection and lets go of it on Dispose, which leaves the layout itself to its
	/// owner, the print setup controller.
	/// </summary>
	internal class MapLayoutProxy : IDisposable
	{
		private PrintMapLayout_t mLayout;

		public MapLayoutProxy(PrintMapLayout_t aLayout)
		{
			mLayout = aLayout;
		}

		public PrintMapLayout_t op_MemberSelection()
		{
			return mLayout;
		}

		public void Dispose()
		{
			mLayout = null;
		}
	}
}
