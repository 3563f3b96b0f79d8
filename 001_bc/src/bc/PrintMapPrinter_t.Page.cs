using System.Drawing;

namespace bc
{
	/// <summary>
	/// Drawing the current map page: the part of the layout's map image that falls on the page,
	/// framed, in page inches (scaled to the control for the preview).
	/// </summary>
	internal partial class PrintMapPrinter_t
	{
		/// <summary>
		/// The preview scales the page to the control as the other printed sections do: control
		/// pixels over DPI, over the page size in inches.
		/// </summary>
		public virtual void DisplayPage(Graphics aGraphics, Rectangle aClientRectangle)
		{
			System.Drawing.Printing.PageSettings vPageSettings = mPrintProperties.PageSettings;
			float vScaleX = (float)(aClientRectangle.Width / (double)aGraphics.DpiX / (vPageSettings.Bounds.Width / 100.0));
			float vScaleY = (float)(aClientRectangle.Height / (double)aGraphics.DpiY / (vPageSettings.Bounds.Height / 100.0));
			System.Drawing.Drawing2D.GraphicsState vState = aGraphics.Save();
			try
			{
				aGraphics.PageUnit = GraphicsUnit.Inch;
				aGraphics.ScaleTransform(vScaleX, vScaleY);
				DrawCurrentPage(aGraphics);
			}
			finally
			{
				aGraphics.Restore(vState);
			}
		}

		public virtual void PrintPage(Graphics aGraphics, RectangleF aPageRectangle)
		{
			System.Drawing.Drawing2D.GraphicsState vState = aGraphics.Save();
			try
			{
				aGraphics.PageUnit = GraphicsUnit.Inch;
				DrawCurrentPage(aGraphics);
			}
			finally
			{
				aGraphics.Restore(vState);
			}
		}

		private void DrawCurrentPage(Graphics aGraphics)
		{
			if (PagesArePresent)
			{
				Module1.DrawMapPage(aGraphics, mMapLayout.op_MemberSelection().MapImage, mMapLayout.op_MemberSelection().GetMapPage(mCurrentPageNumber));
			}
		}
	}
}
