/*
 * A borderless, header-less, owner-drawn single-column list for suggestions, sized to fit a set
 * number of rows. SelectNext and SelectPrevious step the selection and wrap at either end. Moving
 * the mouse marks a hot-tracked row instead, which is painted as the highlighted row in place of
 * the selection. Hot tracking ends when the selection next changes. Each change of highlight
 * redraws only the rows that lose or gain it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	internal class AutoCompleteList_t : ListView
	{
		private int mHotTrackIndex;

		private int mSuggestionCount;

		public AutoCompleteList_t()
		{
			// -1 means no row is hot-tracked, so drawing falls back to the selection.
			mHotTrackIndex = -1;
			mSuggestionCount = 12;
			// If any setup step throws, the finally block disposes the half-built control before
			// the exception leaves the constructor.
			bool flag = false;
			try
			{
				base.BorderStyle = BorderStyle.None;
				base.Columns.Add(new ColumnHeader());
				base.FullRowSelect = true;
				base.HeaderStyle = ColumnHeaderStyle.None;
				base.HideSelection = false;
				base.LabelEdit = false;
				base.LabelWrap = false;
				base.MultiSelect = false;
				base.OwnerDraw = true;
				base.Scrollable = false;
				base.View = View.Details;
				CalculateDropHeight();
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// With no selection this starts at the first row; from the last row it wraps back to the
		/// first.
		/// </summary>
		public void SelectNext()
		{
			if (base.Items.Count != 0)
			{
				if (base.SelectedIndices.Count != 0)
				{
					int num = base.SelectedIndices[0];
					if (num < base.Items.Count - 1)
					{
						base.Items[num + 1].Selected = true;
					}
					else
					{
						base.Items[0].Selected = true;
					}
				}
				else
				{
					base.Items[0].Selected = true;
				}
			}
		}

		/// <summary>
		/// With no selection this starts at the last row; from the first row it wraps to the last.
		/// </summary>
		public void SelectPrevious()
		{
			if (base.Items.Count != 0)
			{
				if (base.SelectedIndices.Count != 0)
				{
					int num = base.SelectedIndices[0];
					if (num > 0)
					{
						base.Items[num - 1].Selected = true;
					}
					else
					{
						base.Items[base.Items.Count - 1].Selected = true;
					}
				}
				else
				{
					base.Items[base.Items.Count - 1].Selected = true;
				}
			}
		}

		public int SuggestionCount
		{
			get
			{
				return mSuggestionCount;
			}
			set
			{
				if (value != mSuggestionCount)
				{
					mSuggestionCount = value;
					CalculateDropHeight();
				}
			}
		}

		protected override void OnDrawSubItem(DrawListViewSubItemEventArgs aArgs)
		{
			base.OnDrawSubItem(aArgs);
			if (aArgs.ItemIndex >= 0)
			{
				Brush brush;
				Brush highlight;
				// While a row is hot-tracked, only that row is highlighted, even if another row is
				// selected.
				if (mHotTrackIndex != -1 ? mHotTrackIndex == aArgs.ItemIndex : aArgs.Item.Selected)
				{
					highlight = SystemBrushes.Highlight;
					brush = SystemBrushes.HighlightText;
				}
				else
				{
					highlight = SystemBrushes.Window;
					brush = SystemBrushes.WindowText;
				}
				aArgs.Graphics.FillRectangle(highlight, aArgs.Bounds);
				// The text is inset 6 px from the left and kept 6 px short on the right.
				RectangleF layoutRectangle = new Rectangle(6, aArgs.Bounds.Y, aArgs.Bounds.Width - 12, aArgs.Bounds.Height);
				aArgs.Graphics.DrawString(aArgs.SubItem.Text, aArgs.Item.Font, brush, layoutRectangle, StringFormat.GenericDefault);
			}
		}

		protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs aArgs)
		{
			base.OnItemSelectionChanged(aArgs);
			// A selection change ends hot tracking, so the old hot row is repainted plainly,
			// provided it still exists.
			if (mHotTrackIndex != -1)
			{
				int num = mHotTrackIndex;
				if (num < base.Items.Count)
				{
					RedrawItems(num, num, true);
				}
			}
			mHotTrackIndex = -1;
		}

		protected override void OnMouseEnter(EventArgs aArgs)
		{
			base.OnMouseEnter(aArgs);
			MouseHotTrack();
		}

		protected override void OnMouseMove(MouseEventArgs aArgs)
		{
			base.OnMouseMove(aArgs);
			MouseHotTrack();
		}

		private void CalculateDropHeight()
		{
			// Each row is counted as font height plus 4: a 13 px font with 12 suggestions gives 17
			// × 12 = 204 px.
			base.Height = (Font.Height + 4) * mSuggestionCount;
		}

		private void MouseHotTrack()
		{
			Point mousePosition = Control.MousePosition;
			Point point = PointToClient(mousePosition);
			ListViewItem itemAt = GetItemAt(point.X, point.Y);
			if (itemAt != null)
			{
				int num = mHotTrackIndex;
				if (itemAt.Index != num)
				{
					// On entering hot tracking, the selected row loses its highlight and is
					// repainted. Otherwise the previous hot row is repainted.
					if (num == -1)
					{
						if (base.SelectedIndices.Count != 0)
						{
							int num2 = base.SelectedIndices[0];
							RedrawItems(num2, num2, true);
						}
					}
					else
					{
						num = mHotTrackIndex;
						if (num < base.Items.Count)
						{
							RedrawItems(num, num, true);
						}
					}
					int index = itemAt.Index;
					mHotTrackIndex = index;
					RedrawItems(index, index, true);
				}
			}
		}
	}
}
