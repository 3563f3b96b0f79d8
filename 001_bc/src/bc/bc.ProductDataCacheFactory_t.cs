/*
 * Exposes a static event saying that the allowed find types need configuring, plus a protected
 * raiser.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
namespace bc
{
	internal class ProductDataCacheFactory_t
	{
		public static event EventHandler NeedToConfigureAllowedFindTypes;

		[SpecialName()]
		protected static void raise_NeedToConfigureAllowedFindTypes(object sender, EventArgs e)
		{
		    // The local copy keeps an unsubscribe made between the null check and the call from
		    // causing a null invocation.
		    EventHandler handler = NeedToConfigureAllowedFindTypes;

		    if (handler != null)
		    {
		        handler(sender, e); /* raised event */
		    }
		}
	}
}
