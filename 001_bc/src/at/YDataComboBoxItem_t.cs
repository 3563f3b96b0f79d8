/*
 * Combo box entry for a Y data series, holding the series type as an int, a display name and a
 * colour. One constructor takes a type and a label and leaves the colour transparent; the other
 * reads all three from native series info. ToString returns the name, so the combo box shows it.
 */
using cl;
using System.Drawing;
using Microsoft.VisualC;

namespace at
{
	internal class YDataComboBoxItem_t
	{
		public int mYSeriesType;
		public string mName;
		public Color mColor;
		public YDataComboBoxItem_t(bc.ProfilePlotBase_t.YSeriesType_t aYSeriesType, string aLabel)
		{
            var theSeriesType = (int) aYSeriesType;
			mYSeriesType = theSeriesType;
			var theName = aLabel;
			mName = theName;
            var theColor = Color.Transparent;
			mColor = theColor;
		}
		public unsafe YDataComboBoxItem_t(bc.ProfilePlotBase_t.YSeriesInfo_t* aYSeriesInfo)
		{
            var theSeriesType = (int) Module1.ancp(aYSeriesInfo);
			mYSeriesType = theSeriesType;
			var theName = Module1.sdw(Module1.ancq(aYSeriesInfo));
			mName = theName;
            var theColor = Color.FromArgb((int) Module1.andh((Gdiplus.Color*) Module1.ancr(aYSeriesInfo)), (int) Module1.amut((Gdiplus.Color*) Module1.ancr(aYSeriesInfo)), (int) Module1.amur((Gdiplus.Color*) Module1.ancr(aYSeriesInfo)), (int) Module1.amup((Gdiplus.Color*) Module1.ancr(aYSeriesInfo)));
			mColor = theColor;
		}
		public override string ToString()
		{
            var theName = mName;
            return theName;
		}
	}
}
