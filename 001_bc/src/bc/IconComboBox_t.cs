/*
 * Drop-down list that draws its own IconComboBoxItem_t rows, with the image as an ItemHeight-sided
 * square at the left and the text to its right. Measuring widens the drop-down to fit the longest
 * text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	internal class IconComboBox_t : ComboBox
	{
        public IconComboBox_t()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            // Owner drawing makes the framework call OnMeasureItem and OnDrawItem below. Every
            // item must be an IconComboBoxItem_t, because the foreach cast throws on any other
            // type.
            DrawMode = DrawMode.OwnerDrawVariable;
        }

	    protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			base.OnMeasureItem(e);
			int _iMaxWidth = 0;
			using ( Graphics _graphics = CreateGraphics() )
			{
				foreach (IconComboBoxItem_t _iItem in Items)
				{
					int _iStringWidth = (int)_graphics.MeasureString(_iItem.ItemString, Font).Width;
					_iMaxWidth = ( _iStringWidth > _iMaxWidth ? _iStringWidth : _iMaxWidth );
				}//foreach
				if ( Items.Count > MaxDropDownItems )
					_iMaxWidth += SystemInformation.VerticalScrollBarWidth;

				// Example: texts of 80 and 120 pixels, ItemHeight 16, and ten items with
				// MaxDropDownItems 8 give a width of 16 + 120 + the scroll bar width.
				DropDownWidth = ( ItemHeight + _iMaxWidth );
			}//_graphics
		}//OnMeasureItem

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			base.OnDrawItem (e);
			e.DrawBackground();
			// Index -1 means there is no item, so only the background and the focus rectangle are
			// drawn.
			if ( e.Index != -1 )
			{
				IconComboBoxItem_t _iItem = Items[e.Index] as IconComboBoxItem_t;
				Brush _brush = SystemBrushes.WindowText;
				if ( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected )
				{
					e.Graphics.FillRectangle( SystemBrushes.HotTrack, e.Bounds );
					_brush = SystemBrushes.HighlightText;
				}//DrawItemState.Selected
				else
				{
					e.Graphics.FillRectangle( SystemBrushes.Window, e.Bounds );
				}//Not selected

				if ( _iItem.ItemImage != null )
				{
					e.Graphics.DrawImage( _iItem.ItemImage, e.Bounds.X, e.Bounds.Y, ItemHeight, ItemHeight );
				}
				RectangleF _stringPosition = new RectangleF( ItemHeight + e.Bounds.X, e.Bounds.Y, DropDownWidth, ItemHeight );
				e.Graphics.DrawString( _iItem.ItemString, Font, _brush, _stringPosition );
			}//e.Index
			e.DrawFocusRectangle();
		}//OnDrawItem
	}//IconComboBox_t
}//bc
