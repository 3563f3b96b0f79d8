using System.Drawing;

namespace bc
{
	/// <summary> Fixed sizes of the multi-page print layout (the page matrix the user picks a block of pages from) </summary>
	internal static class AppModel_t
	{
		/// <summary> Largest block of pages, across (Width) and down (Height), offered by the page matrix </summary>
		public static readonly Size theMaximumNumberOfPagesAcrossAndDownMatrix = new Size(5, 5);
		/// <summary> Margin around each page tile of the matrix, in pixels </summary>
		public const int thePagePanelMargin = 1;
	}
}
