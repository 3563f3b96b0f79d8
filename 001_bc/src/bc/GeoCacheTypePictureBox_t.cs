using System.Windows.Forms;
using NativeInterop;

namespace bc
{
	/// <summary>
	/// The geocache details' type icon: shows the image of the cache's type from the geocache
	/// type image list, and names the type in its tool tip.
	/// </summary>
	internal class GeoCacheTypePictureBox_t : PictureBox
	{
		private ToolTip mToolTip;

		private string mCacheType = string.Empty;

		public void Init(ToolTip aToolTip)
		{
			mToolTip = aToolTip;
		}

		/// <summary>
		/// An unlisted type, or a list that holds no such image, leaves the box empty; the tool
		/// tip still names the type.
		/// </summary>
		public string CacheType
		{
			get { return mCacheType; }
			set
			{
				mCacheType = value ?? string.Empty;
				int vIndex = Singleton_t<GeoCacheImageList_t>.Instance.GeoCacheTypeImageIndex(mCacheType);
				ImageList vImages = Singleton_t<GeoCacheImageList_t>.Instance.GeoCacheTypeImageList;
				Image = (vImages != null && vIndex >= 0 && vIndex < vImages.Images.Count) ? vImages.Images[vIndex] : null;
				if (mToolTip != null)
				{
					mToolTip.SetToolTip(this, mCacheType);
				}
			}
		}
	}
}
