/*
 * A combo box entry for a Y data series. It holds the series type as an int, a display name that
 * ToString returns, and a color. The color is transparent when the entry is built from a type and
 * a label, and unpacked from the native series record otherwise.
 */
using Standard;
using bc;

namespace ak
{
    internal class YDataComboBoxItem_t
    {
        public int mYSeriesType;
        public string mName;
        public System.Drawing.Color mColor;

        public YDataComboBoxItem_t(ProfilePlotBase_t.YSeriesType_t aYSeriesType, string aLabel)
        {
            this.mYSeriesType = (int) aYSeriesType;
            this.mName = aLabel;
            System.Drawing.Color transparent = System.Drawing.Color.Transparent;
            this.mColor = transparent;
        }

        public unsafe YDataComboBoxItem_t(ProfilePlotBase_t.YSeriesInfo_t* aYSeriesInfo)
        {
            // In the native record, the type is the first int, the name string starts at byte 4,
            // and the ARGB color is packed in the eighth int.
            this.mYSeriesType = *((int*) aYSeriesInfo);
            this.mName = Module1.ToManagedStringOrNull((NativeString*) ((byte*) aYSeriesInfo + 4));
            uint num = (uint) (*(((int*) aYSeriesInfo) + 7));
            System.Drawing.Color color = System.Drawing.Color.FromArgb((int) ((byte) (num >> 24)), (int) ((byte) (num >> 16)), (int) ((byte) (num >> 8)), (int) ((byte) num));
            this.mColor = color;
        }

        public override string ToString()
        {
            return this.mName;
        }

    }
}
