/*
 * A list view sub-item that draws itself. Draw writes the stop's text and then its trip data
 * portions one after another from the cell's left edge, and stores the width drawn in TextWidth.
 * The route it is given is held until Dispose drops it.
 */
namespace bc
{
	using System;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	
	class RouteStopSubItem_t : ListViewItem.ListViewSubItem, System.IDisposable
	{
		private RouteIntf_t mRoute;
		private int mTextWidth;
		// Methods 
		public RouteStopSubItem_t(RouteIntf_t aRoute)
		{
			this.mRoute = aRoute;
			this.mTextWidth = 0;
		}
		
		// Properties 
		public int TextWidth
		{
			get
			{
				return this.mTextWidth;
			}
		}
		
		/// <summary>
		/// Draws the stop's name in the item font, then its trip data portions after it: changed
		/// values underlined, values that are not valid greyed. The width drawn is kept for the
		/// name column's size.
		/// </summary>
		public void Draw(DrawListViewSubItemEventArgs aArgs, System.Drawing.Font aItemFont, System.Drawing.Font aTripDataFont, System.Drawing.Font aTripDataFontUnderline, System.Drawing.StringFormat aFormat, int aColumnWidth)
		{
			System.Drawing.Graphics graphics = aArgs.Graphics;
			System.Drawing.Rectangle bounds = aArgs.Bounds;
			// Selected rows use the highlight text color so the text stays readable on the
			// selection.
			System.Drawing.Color color = aArgs.Item.Selected ? System.Drawing.SystemColors.HighlightText : aArgs.Item.ForeColor;
			float x = bounds.Left;
			using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color))
			{
				// Each string gets the room left in the column, never negative: with a 100 px
				// column and x at 130 px, the width is Max(0, -30) = 0.
				graphics.DrawString(this.Text, aItemFont, brush, new System.Drawing.RectangleF(x, bounds.Top, System.Math.Max(0, aColumnWidth - (x - bounds.Left)), bounds.Height), aFormat);
				// x moves past the measured text, so the next portion starts where this one ends.
				x += graphics.MeasureString(this.Text, aItemFont).Width;
				// Trip data comes from the RouteStopItem_t tagged on the row; without one, only
				// the text is drawn.
				RouteStopItem_t stop = aArgs.Item.Tag as RouteStopItem_t;
				if (stop != null && stop.TripDataStringPortionList != null)
				{
					foreach (TripDataStringPortion_t portion in stop.TripDataStringPortionList)
					{
						System.Drawing.Font font = portion.TripDatStringPortionType == TripDataStringPortion_t.TripDataStringPortionType_t.eModified ? aTripDataFontUnderline : aTripDataFont;
						System.Drawing.Brush portionBrush = portion.TripDatStringPortionType == TripDataStringPortion_t.TripDataStringPortionType_t.eInvalid ? System.Drawing.SystemBrushes.GrayText : brush;
						graphics.DrawString(portion.TripDataStringPortion, font, portionBrush, new System.Drawing.RectangleF(x, bounds.Top, System.Math.Max(0, aColumnWidth - (x - bounds.Left)), bounds.Height), aFormat);
						x += graphics.MeasureString(portion.TripDataStringPortion, font).Width;
					}
				}
			}
			// Rounded up so the stored width is never below the drawn one: 87.2 becomes 88.
			this.mTextWidth = (int)System.Math.Ceiling(x - bounds.Left);
		}

		// Methods 
		private void ReleaseRoute()
		{
			this.mRoute = null;
		}
		
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseRoute();
			}
		}
		
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
