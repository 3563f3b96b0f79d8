using System.Drawing;

namespace NativeInterop
{
	/// <summary>
	/// Sole owner of a font; disposing the holder disposes the font.
	/// </summary>
	internal class FontHolder : msclr.auto_handle<Font>
	{
		public FontHolder(Font aFont)
			: base(aFont)
		{
		}
	}
}
