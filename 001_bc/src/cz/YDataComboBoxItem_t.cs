/*
 * Combo box entry for a Y data series that holds a series type, name and color. It is built either
 * from a type and label, with a transparent color, or from a native series info structure.
 */
namespace cz {
    using System.Drawing;
    using std = global::std;
    using bc = global::bc;

    internal class YDataComboBoxItem_t {
        public int mYSeriesType;
        public string mName;
        public Color mColor;

        public YDataComboBoxItem_t(bc.ProfilePlotBase_t.YSeriesType_t aYSeriesType, string aLabel) {
            mYSeriesType = (int)aYSeriesType;
            mName = aLabel;
            mColor = Color.Transparent;
        }

        public unsafe YDataComboBoxItem_t(bc.ProfilePlotBase_t.YSeriesInfo_t* aYSeriesInfo) {
            mYSeriesType = *(int*)aYSeriesInfo;
            mName = Module1.NativeToManaged((std.hc*)((int*)aYSeriesInfo + 1));
            // Same byte unpacking as the color label: the high byte is alpha, then red, green and
            // blue.
            uint color = (uint)*(int*)((int*)aYSeriesInfo + 7);

            mColor = Color.FromArgb((int)(byte)(color >> 24), (int)(byte)(color >> 16), (int)(byte)(color >> 8), (int)(byte)(color));
        }

        public override string ToString() {
            return mName;
        }
    }
}
