using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The program's shared images by name (Module1.GetNamedImageList hands it out; the track balloon asks it
	/// for "Track_30"). Made once by Singleton_t. No image files ship with the program, so a name
	/// that was never added gives null and the picture that asks shows nothing.
	/// </summary>
	internal class NamedImageList_t : NativeInterop.Singleton_t<NamedImageList_t>
	{
		private readonly ImageList mImageList;

		private NamedImageList_t()
		{
			mImageList = new ImageList();
			mImageList.ColorDepth = ColorDepth.Depth32Bit;
		}

		/// <summary>The image kept under aKey, or null when there is none.</summary>
		public Image Image(string aKey)
		{
			return mImageList.Images.ContainsKey(aKey) ? mImageList.Images[aKey] : null;
		}
	}
}
