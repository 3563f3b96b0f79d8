using System.Runtime.ExceptionServices;
using System.Windows.Forms;
namespace bc
{
	internal partial class TripPlannerMapPurchaseDialog_t : MessageBox_t
	{
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool A_0)
		{
			if (A_0)
			{
				try
				{
					this.DisposeManaged();
				}
				finally
				{
					// In finally, so the base dialog is disposed even if DisposeManaged throws.
					// The false path skips DisposeManaged.
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		/// <summary>
		/// The dialog holds nothing beyond what the base message box releases.
		/// </summary>
		private void DisposeManaged()
		{
		}
	}
}
