/*
 * A notification shown for restricted products, with a menu choice to stop showing it for that
 * product. ShouldDisplay decides from the restriction and from a per-product flag held by the
 * product notification manager. The don't-show-again handler clears that flag and then closes the
 * notification.
 */
using System;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;


namespace bc
{
  class ProductRestrictionsNotification_t : Notification_t
  {
    #region static member methods

    //-----------------------------------------------------------------------------
    //! Returns true if the notification should be displayed
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe bool
      ShouldDisplay(tdb.Product_t* aProduct)
    {
      // Unrestricted products never show the notification; for restricted ones, the stored flag
      // for the product's id decides.
      if (!Module1.IsRestrictedProduct(aProduct))
        return false;
      uint productId = (uint) aProduct->Id_;
      return Module1.GetDisplayFlag(Module1.GetProductNotificationManager(), productId);
    }

    #endregion

    #region Windows Interface Implementation

    //-----------------------------------------------------------------------------
    private unsafe void HandleDontShowMeAgainClick(object sender, EventArgs e)
    {
        // The flag is cleared before closing, so later ShouldDisplay calls for this product return
        // false.
        Module1.SetDisplayFlag(Module1.GetProductNotificationManager(), mProductId, false);
        raise_Closing(this, EventArgs.Empty);
    }

    #endregion

    #region fields

        private ToolStripMenuItem mShowDetails; 
        private ToolStripMenuItem mDontShowMeAgain;

    #endregion

    #region mfc methods

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(
        [MarshalAs(UnmanagedType.U1)] 
        bool aDisposing)
    {
      base.Dispose (aDisposing); 
    }

    #endregion

        private uint mProductId;
    }
}
