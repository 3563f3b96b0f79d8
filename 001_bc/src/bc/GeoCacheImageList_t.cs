/*
 * Maps geocache container sizes and cache type names to image-list indexes, matching
 * case-insensitively after ToLower. The single instance comes from Singleton_t.
 */
using System;
using System.Windows.Forms;

using bm;

namespace bc
{
	class GeoCacheImageList_t : NativeInterop.Singleton_t<GeoCacheImageList_t>
	{
		private ImageList mGeoCacheTypeImageList;

		/// <summary>
		/// Made once by Singleton_t, which needs a non-public constructor; the type image list
		/// starts empty.
		/// </summary>
		private GeoCacheImageList_t()
		{
		}

		/// <summary>
		/// micro 1, small 2, regular 3, large 4, both other and virtual 5, anything else 0. A null
		/// size throws on ToLower.
		/// </summary>
		public int GeoCacheContainerIndex(string aSize)
		{
			string mySize = aSize.ToLower();
			if (mySize.Equals("micro"))
				return 1;
			else if (mySize.Equals("small"))
				return 2;
			else if (mySize.Equals("regular"))
				return 3;
			else if (mySize.Equals("large"))
				return 4;
			else if (mySize.Equals("other"))
				return 5;
			else if (mySize.Equals("virtual"))
				return 5;
			return 0;
		}

		/// <summary>
		/// Types map to 0 through 13. Example: "Multi-Cache" lowers to "multi-cache" and gives 1.
		/// An unlisted type gives -1, which is not a valid image index.
		/// </summary>
		public int GeoCacheTypeImageIndex(string aType)
		{
			string myType = aType.ToLower();
			if (myType.Equals("traditional cache"))
				return 0;
			else if (myType.Equals("multi-cache"))
				return 1;
			else if (myType.Equals("webcam cache"))
				return 2;
			else if (myType.Equals("virtual cache"))
				return 3;
			else if (myType.Equals("letterbox hybrid"))
				return 4;
			else if (myType.Equals("unknown cache"))
				return 5;
			else if (myType.Equals("wherigo cache"))
				return 6;
			else if (myType.Equals("mega-event cache"))
				return 7;
			else if (myType.Equals("gps adventures exhibit"))
				return 8;
			else if (myType.Equals("earthcache"))
				return 9;
			else if (myType.Equals("project ape cache"))
				return 10;
			else if (myType.Equals("event cache"))
				return 11;
			else if (myType.Equals("cache in trash out event"))
				return 12;
			else if (myType.Equals("locationless (reverse) cache"))
				return 13;
			return -1;
		}

		public ImageList GeoCacheTypeImageList
		{
			get { return (mGeoCacheTypeImageList); }
		}
	}
}
