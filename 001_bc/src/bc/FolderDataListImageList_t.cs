/*
 * Keeps one 24x24, 32-bit image list for the folder data lists. It starts as a copy of the default
 * symbol images, whose positions the ImageTypes_t values index, and it gains one entry for each
 * photo or video waypoint thumbnail requested. Clear removes those thumbnails by copying the
 * defaults again. Symbols and route badges come as images from elsewhere, not from this list.
 */
namespace bc
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using ImageType_t = bc.FolderDataListImageList_t.ImageTypes_t;
	
	class FolderDataListImageList_t
	{
		private System.Windows.Forms.ImageList mImageList;
		public FolderDataListImageList_t()
		{
			mImageList = new ImageList();
			mImageList.ImageSize = new Size(24, 24);
			mImageList.TransparentColor = Color.Transparent;
			mImageList.ColorDepth = ColorDepth.Depth32Bit;
			// Reading Handle creates the native image list before any image is added.
			IntPtr p = mImageList.Handle;
			LoadDefaultImageList();
		}
		
		public enum ImageTypes_t
		{
			eWaypoint,
			ePhoto,
			eRoute,
			eTrack,
			eMainTrack,
			eGeocache,
			ePoint,
			eLine,
			eArea,
			eKml,
			eJnx,
			eSonar,
			eLastPredefined = eSonar
		}
		
		// Methods 
		public void Clear()
		{
			LoadDefaultImageList();
		}
		
		public ImageSubItem_t GetImageSubItem(gdb.Symbol_t aSymbol)
		{
			return new ImageSubItem_t(Module1.GetDeviceMap().SymbolImage(aSymbol));
		}
		
		public ImageSubItem_t GetImageSubItem(WaypointTag_t aWaypoint)
		{
			// Only a photo or video waypoint that has an image gets a thumbnail; any other
			// waypoint falls back to its symbol image.
			if ((aWaypoint.IsGeotaggedPhoto || aWaypoint.IsVideoWaypoint) && aWaypoint.HasImage)
			{
				NativeInterop.IconData thumbnail = null;
				aWaypoint.CreateThumbnail(ref thumbnail, mImageList.ImageSize.Width);
				try
				{
					return new ImageSubItem_t(mImageList, AddCustomImage(thumbnail.Get()));
				}
				finally
				{
					if (thumbnail != null)
					{
						thumbnail.Dispose();
					}
				}
			}
				
			gdb.Symbol_t symbol = aWaypoint.Symbol;
			return new ImageSubItem_t(Module1.GetDeviceMap().SymbolImage(symbol));
		}
		
		public ImageSubItem_t GetImageSubItem(RouteIntf_t aRoute)
		{
			return new ImageSubItem_t(Module1.GetProfileBadgeById(aRoute.ProfileId));
		}
		
		public ImageSubItem_t GetImageSubItem(ImageType_t aImageType)
		{
			return new ImageSubItem_t(mImageList, (int)aImageType);
		}
		
		// Properties 
		public System.Windows.Forms.ImageList ImageList
		{
			get
			{
				return mImageList;
			}
		}
		
		// Methods 
		private int AddCustomImage(Image aImage)
		{
			mImageList.Images.Add(aImage);
			// The new image is the last entry: with 20 images present, it lands at index 20.
			return mImageList.Images.Count - 1;
		}
		
		private void LoadDefaultImageList()
		{
			mImageList.Images.Clear();
			foreach (Image image in Module1.GetDefaultSymbolImageList().ImageList.Images)
			{
				mImageList.Images.Add(image);
			}
		}
	}
}
