/*
 * Describes the image for a list sub-item in one of two forms: a direct Image, or an ImageList
 * with an index into it.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace bc
{
    class ImageSubItem_t
    {
        private ImageList mImageList;
        private int mImageIndex;
        private Image mImage;

        public ImageSubItem_t(Image aImage)
        {
            // Each constructor fills one form and nulls the other, so a null ImageList marks the
            // direct form and a null Image marks the list form.
            mImageList = null;
            mImageIndex = 0;
            mImage = aImage;
        }

        public ImageSubItem_t(ImageList aImageList, int aImageIndex)
        {
            mImageList = aImageList;
            mImageIndex = aImageIndex;
            mImage = null;
        }

        public ImageList ImageList
        {
            get { return mImageList; }
        }

        public int ImageIndex
        {
            get { return mImageIndex; }
        }

        public Image Image
        {
            get { return mImage; }
        }
    }
}
