/*
 * Declares a navigation action subtype that adds nothing to its base.
 */
using Common.View;

namespace TaskUI.Services
{
	class NewFeaturePageAction_t : Common.View.NavigationAction_t
	{
		public NewFeaturePageAction_t()
		{
		}
	}
}
