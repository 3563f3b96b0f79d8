/*
 * Holds one fixed color, readable but never changed after construction, for a list sub-item.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace bc
{
    class ColorSubItem_t
    {
        private Color mColor;

        public ColorSubItem_t(Color aColor)
        {
            mColor = aColor;
        }

        public Color Color
        {
            get { return mColor; }
        }
    }
}
