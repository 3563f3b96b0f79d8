using System.Drawing;

namespace clr
{
	/// <summary>
	/// Sole owner of an image, such as a photo album's cover.
	/// </summary>
	internal class AutoImage : msclr.auto_handle<Image>
	{
	}
}
