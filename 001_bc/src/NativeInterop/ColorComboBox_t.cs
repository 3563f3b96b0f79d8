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
				// Red is taken from the low byte, then green, then blue, and the top byte is
				// ignored. For example, 0x00FF8040 gives R=0x40, G=0x80 and B=0xFF.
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

		#region public properties
		public Database.Color_t Color
		{
			get
			{
				// With nothing selected, the getter returns Color_t cast from 0.
				if (SelectedIndex == -1)
				{
					return 0;
				}
				return ((ColorComboBoxItem_t)Items[SelectedIndex]).NamedColor;
			}
			set
			{
				// The first item with a matching colour is selected. A colour that is not in the
				// list clears the selection.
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
			// The handler is copied to a local so an unsubscribe between the null check and the
			// call cannot leave it null.
			EventHandler handler = ColorChanged;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		#endregion

		#region protected overrides
		protected override void OnSelectedIndexChanged(EventArgs aEventArgs)
		{
			// ColorChanged fires after SelectedIndexChanged for every index change, including
			// changes made through the Color setter and clearing to -1.
			base.OnSelectedIndexChanged(aEventArgs);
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
