using System.Drawing;
using System.Resources;

namespace bc
{
	internal partial class ResourceImageCache_t
	{
		/// <summary>
		/// The image aName of the resource set aResourceSet (bc.&lt;aResourceSet&gt;.resources in this
		/// assembly), loaded once and kept until the cache is disposed; null when the set has no such image.
		/// </summary>
		public Image ResourceImage(string aResourceSet, string aName)
		{
			string vKey = aResourceSet + "/" + aName;
			Image vImage;
			if (!mImages.TryGetValue(vKey, out vImage))
			{
				vImage = new ResourceManager("bc." + aResourceSet, typeof(ResourceImageCache_t).Assembly).GetObject(aName) as Image;
				if (vImage != null)
				{
					mImages.Add(vKey, vImage);
				}
			}
			return vImage;
		}
	}
}
