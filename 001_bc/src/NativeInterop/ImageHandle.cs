using System.Drawing;

namespace NativeInterop
{
	/// <summary>
	/// Sole owner of an image; disposing the handle disposes the image unless it was released.
	/// </summary>
	internal class ImageHandle : msclr.auto_handle<Image>
	{
		public ImageHandle(Image aImage)
			: base(aImage)
		{
		}
	}
}
