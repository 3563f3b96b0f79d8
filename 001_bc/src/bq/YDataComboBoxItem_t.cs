/*
 * Combo box entry for a profile plot Y series, holding its type, label and color.
 */
using clr;
using bc;
using std;

namespace bq
{
   class YDataComboBoxItem_t
   {
   public int mYSeriesType;
   public string mName;
   public System.Drawing.Color mColor;
   public YDataComboBoxItem_t(ProfilePlotBase_t.YSeriesType_t aYSeriesType, string aLabel)
   {
   mYSeriesType = (int)(aYSeriesType);
   mName = aLabel;
   mColor = System.Drawing.Color.Transparent;
   }
   public unsafe YDataComboBoxItem_t(ProfilePlotBase_t.YSeriesInfo_t* aYSeriesInfo)
   {
   // Reads the native record by offset: the series type at 0, the name string at 4 and the packed
   // color at 28.
   mYSeriesType = *((int*)aYSeriesInfo);
   mName = Module1.ToManagedStringOrNull((ha*)((sbyte*)aYSeriesInfo+4));
   uint color = (uint)*((int*)((sbyte*)aYSeriesInfo+28));
   // The bytes from high to low are alpha, red, green and blue, so 0x80FF0000 gives half-opaque
   // red.
   mColor = System.Drawing.Color.FromArgb((int)((byte)(color>>24)), (int)((byte)(color>>16)), (int)((byte)(color>>8)), (int)((byte)color));
   }
   public override string ToString()
   {
   return mName;
   }
   }
}
