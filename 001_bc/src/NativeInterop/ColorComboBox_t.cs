/*
 * Shows the engine's named colours in a fixed drop-down list and draws each row by hand as a
 * filled, outlined square followed by the colour's name. The constructor fills the rows once from
 * Module1.GetNamedColors. The Color property maps between a named colour and the selected row.
 * Every change of selection, whether from the user or from the Color setter, passes through
 * OnSelectedIndexChanged and comes out as ColorChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Security;

namespace NativeInterop
{
	internal class ColorComboBox_t : ComboBox
	{
		#region private static
		private static int scColorWidth;

		private static int scColorHeight;

		private static int scBoxPadding;
		#endregion

		#region private
		private string mNoSelectionText;
		#endregion

		#region private classes
		private class ColorComboBoxItem_t
		{
			#region private
			private string mText;

			private Database.Color_t mNamedColor;

			private Color mColor;
			#endregion

			#region public constructor
			public ColorComboBoxItem_t(string aText, Database.Color_t aNamedColor, uint aColor)
			{
				mText = aText;
				mNamedColor = aNamedColor;
				// Make transparent only for Magenta.
				int lAlpha = (aNamedColor != Database.Color_t.kColor_Magenta) ? 255 : 0;
				// The packed value keeps red in its lowest byte, then green, then blue, and its
				// top byte is ignored; for example 0x00FF8040 gives red 0x40, green 0x80 and blue
				// 0xFF.
				mColor = Color.FromArgb(lAlpha, (byte)aColor, (byte)(aColor >> 8), (byte)(aColor >> 16));
			}
			#endregion

			#region public override string ToString()
			public override string ToString()
			{
				return mText;
			}
			#endregion

			#region public properties
			public string Text
			{
				get { return mText; }
			}

			public Database.Color_t NamedColor
			{
				get { return mNamedColor; }
			}

			public Color Color
			{
				get { return mColor; }
			}
			#endregion
		}
		#endregion

		#region public constructor
		/// <summary>
		/// A drop-down list of the engine's named colours, each drawn as a colour box and its name.
		/// </summary>
		public ColorComboBox_t()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
			DrawMode = DrawMode.OwnerDrawFixed;
			mNoSelectionText = string.Empty;
			foreach (Tuple<string, Database.Color_t, uint> lColor in Module1.GetNamedColors())
			{
				Items.Add(new ColorComboBoxItem_t(lColor.Item1, lColor.Item2, lColor.Item3));
			}
		}
		#endregion

		#region public properties
		public Database.Color_t Color
		{
			get
			{
				// With no row selected the getter returns Color_t's zero value.
				if (SelectedIndex == -1)
				{
					return 0;
				}
				return ((ColorComboBoxItem_t)Items[SelectedIndex]).NamedColor;
			}
			set
			{
				// This is a linear search: the first row with that named colour wins, and a colour
				// that isn't listed clears the selection.
				for (int i = 0; i < Items.Count; i++)
				{
					if (value == ((ColorComboBoxItem_t)Items[i]).NamedColor)
					{
						SelectedIndex = i;
						return;
					}
				}
				SelectedIndex = -1;
			}
		}

		public string NoSelectionText
		{
			get { return mNoSelectionText; }

			set { mNoSelectionText = value; }
		}
		#endregion

		#region public events
		public event EventHandler ColorChanged;

		protected void raise_ColorChanged(object value0, EventArgs value1)
		{
			// Copying to a local keeps the null check and the call on the same delegate if a
			// handler is removed in between.
			EventHandler handler = ColorChanged;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		#endregion

		#region protected overrides
		/// <summary>
		/// The colour's box (outlined, padded) then its name; with nothing selected, the
		/// no-selection text.
		/// </summary>
		protected override void OnDrawItem(DrawItemEventArgs aArgs)
		{
			aArgs.DrawBackground();
			if (aArgs.Index < 0)
			{
				// A negative index means nothing is selected, so the no-selection text takes the
				// whole row.
				TextRenderer.DrawText(aArgs.Graphics, mNoSelectionText, aArgs.Font, aArgs.Bounds, aArgs.ForeColor, TextFormatFlags.VerticalCenter);
			}
			else
			{
				ColorComboBoxItem_t lItem = (ColorComboBoxItem_t)Items[aArgs.Index];
				// The box sits scBoxPadding in from the left and is centred vertically; with
				// 17-pixel-high bounds at top 0 it spans 2 to 15 both across and down.
				Rectangle lBox = new Rectangle(aArgs.Bounds.Left + scBoxPadding, aArgs.Bounds.Top + (aArgs.Bounds.Height - scColorHeight) / 2, scColorWidth, scColorHeight);
				using (SolidBrush lBrush = new SolidBrush(lItem.Color))
				{
					aArgs.Graphics.FillRectangle(lBrush, lBox);
				}
				aArgs.Graphics.DrawRectangle(SystemPens.WindowText, lBox);
				// The text starts two paddings past the box (x 19 in that example), and Math.Max
				// keeps its width at zero rather than negative on a row narrower than the box.
				Rectangle lText = new Rectangle(lBox.Right + scBoxPadding * 2, aArgs.Bounds.Top, Math.Max(0, aArgs.Bounds.Right - lBox.Right - scBoxPadding * 2), aArgs.Bounds.Height);
				TextRenderer.DrawText(aArgs.Graphics, lItem.Text, aArgs.Font, lText, aArgs.ForeColor, TextFormatFlags.VerticalCenter);
			}
			aArgs.DrawFocusRectangle();
			base.OnDrawItem(aArgs);
		}

		protected override void OnSelectedIndexChanged(EventArgs aEventArgs)
		{
			base.OnSelectedIndexChanged(aEventArgs);
			// Clearing the selection to -1 is reported as a colour change too.
			OnColorChanged(EventArgs.Empty);
		}
		#endregion

		#region protected methods
		/// <summary>
		/// Raises the event: ColorChanged
		/// </summary>
		protected virtual void OnColorChanged(EventArgs e)
		{
			raise_ColorChanged(this, e);
		}
		#endregion

		#region static constructor
		static ColorComboBox_t()
		{
			scBoxPadding = 2;
			scColorHeight = 13;
			scColorWidth = 13;
		}
		#endregion
	}
}
