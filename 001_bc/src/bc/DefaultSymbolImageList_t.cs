using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The data lists' default images, one for each predefined image type in the order of
	/// FolderDataListImageList_t.ImageTypes_t; the lists copy them and append their own.
	/// </summary>
	internal class DefaultSymbolImageList_t
	{
		private readonly ImageList mImageList;

		private DefaultSymbolImageList_t()
		{
			mImageList = new ImageList();
			mImageList.ImageSize = new Size(24, 24);
			mImageList.ColorDepth = ColorDepth.Depth32Bit;
			mImageList.TransparentColor = Color.Transparent;
			for (FolderDataListImageList_t.ImageTypes_t vType = 0; vType <= FolderDataListImageList_t.ImageTypes_t.eLastPredefined; vType++)
			{
				mImageList.Images.Add(Module1.GetDefaultSymbolImage(vType));
			}
		}

		public ImageList ImageList
		{
			get { return mImageList; }
		}
	}
}
