using System.Drawing;

namespace bc
{
	/// <summary> Preferred look of the multi-page print layout </summary>
	internal static class ModelPref_t
	{
		/// <summary> Size of one page tile of the page matrix, in pixels (a portrait page) </summary>
		public static readonly SizeF thePageSize = new SizeF(17f, 22f);
	}
}
