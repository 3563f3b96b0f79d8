/*
 * A combo box item for one Y data series, holding its type as an int, its name and a color. One
 * constructor takes a type and a label and uses a transparent color. The other reads all three
 * values from native series info.
 */
using System.Drawing;
using ProfilePlotBase_T = bc.ProfilePlotBase_t;

namespace cg
{
    internal class YDataComboBoxItem_t
    {
        public int mYSeriesType;
        public string mName;
        public Color mColor;

        public YDataComboBoxItem_t(ProfilePlotBase_T.YSeriesType_t aYSeriesType, string aLabel)
        {
            mYSeriesType = (int)aYSeriesType;
            mName = aLabel;
            Color tmpcolor = Color.Transparent;
            mColor = tmpcolor;
        }

        public unsafe YDataComboBoxItem_t(ProfilePlotBase_T.YSeriesInfo_t* aYSeriesInfo)
        {
            mYSeriesType = (int)Module1.akxu(aYSeriesInfo);
            mName = Module1.ToManagedStringOrNull(Module1.akxv(aYSeriesInfo));
            // The components go to Color.FromArgb in alpha, red, green, blue order, the same way
            // ColorBoxLabel_t reads its color.
            Color tmpcolor = Color.FromArgb((int)Module1.akym(Module1.akxw(aYSeriesInfo)), (int)Module1.akqw(Module1.akxw(aYSeriesInfo)), (int)Module1.akqu(Module1.akxw(aYSeriesInfo)), (int)Module1.akqs(Module1.akxw(aYSeriesInfo)));
            mColor = tmpcolor;
        }

        public override string ToString()
        {
            string ret_ = mName;
            return ret_;
        }
    }
}
