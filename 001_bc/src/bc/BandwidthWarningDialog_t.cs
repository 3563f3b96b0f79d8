/*
 * Builds a warning dialog on the don't-show-again base dialog. The localized message is filled
 * with the product's name and a second converted string, and only the product's id is kept.
 * SaveSettings later stores, for that product, whether the warning should appear again.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace bc
{
    unsafe class BandwidthWarningDialog_t : DontShowThisMessageAgainDialog_t
    {
        private uint mProductId;

        public BandwidthWarningDialog_t(Form aOwner, tdb.Product_t* aProduct)
            : base(aOwner)
        {
            mProductId = Module1.GetProductId(aProduct);
            string apeek;
            string product = null;
            apeek = null;
            bool ok = false;
            // If any setup step throws, ok stays false and the finally block disposes the
            // half-built dialog before the exception reaches the caller.
            try
            {
                DisplayMode(SystemIcons.Warning, MessageBoxButtons.OK);
                this.Text = Module1.GetResourceManager().GetString("Product Performance");
                product = Module1.ToManagedStringOrNull(Module1.GetProductName(aProduct));
                apeek = Module1.ToManagedStringOrNull(Module1.atye(Module1.atyh()));
                mMessageLabel.Text = String.Format(Module1.GetResourceManager().GetString("Bandwidth warning message"), product, apeek);
                ok = true;
            }
            finally
            {
                if (!ok) Dispose();
            }
        }

        protected override void SaveSettings()
        {
            // The stored flag is the inverse of the checkbox, so a checked box turns this
            // product's warning off.
            Module1.SetShowBandwidthWarning(Module1.augy(), mProductId, (!mDoNotShow.Checked));
        }

    } // BandwidthWarningDialog_t
} // bc
