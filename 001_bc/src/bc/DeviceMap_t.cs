using System.Collections.Generic;
using System.Drawing;

namespace bc
{
	/// <summary>
	/// The waypoint symbols of the map: each symbol's image, taken once from the map engine and
	/// kept for the lists and balloons that show it.
	/// </summary>
	internal class DeviceMap_t
	{
		private readonly Dictionary<gdb.Symbol_t, Image> mSymbolImages = new Dictionary<gdb.Symbol_t, Image>();

		public Image SymbolImage(gdb.Symbol_t aSymbol)
		{
			Image vImage;
			if (!mSymbolImages.TryGetValue(aSymbol, out vImage))
			{
				vImage = Module1.GetSymbolImage(aSymbol);
				mSymbolImages[aSymbol] = vImage;
			}
			return vImage;
		}
	}
}
