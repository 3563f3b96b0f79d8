using System.Drawing;

namespace NativeInterop
{
	/// <summary>
	/// Sole owner of an icon or thumbnail image; copying takes the image over from the source.
	/// </summary>
	internal class IconData : msclr.auto_handle<Image>
	{
		public IconData()
		{
		}

		public IconData(IconData aOther)
			: base(aOther)
		{
		}
	}
}
