using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// What the route and track joins do alike with their list of features: move one a place up
	/// or down in the join order, and lend the join dialog the icon of the window it opens over.
	/// </summary>
	internal static class FeatureJoinOrder_t
	{
		/// <summary>
		/// Moves aFeature aStep places (-1 up, +1 down) within aFeatures; false, and nothing moved,
		/// when it is not listed or would leave the list.
		/// </summary>
		public static bool Move(List<FeatureJoinIntf_t.FeatureIntf_t> aFeatures, FeatureJoinIntf_t.FeatureIntf_t aFeature, int aStep)
		{
			int vIndex = aFeatures.IndexOf(aFeature);
			int vNewIndex = vIndex + aStep;
			if (vIndex < 0 || vNewIndex < 0 || vNewIndex >= aFeatures.Count)
			{
				return false;
			}
			aFeatures.RemoveAt(vIndex);
			aFeatures.Insert(vNewIndex, aFeature);
			return true;
		}

		public static Icon OwnerIcon()
		{
			Form vOwner = Form.ActiveForm;
			return vOwner != null ? vOwner.Icon : null;
		}
	}
}
