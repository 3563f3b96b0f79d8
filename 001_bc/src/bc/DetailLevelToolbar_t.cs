/*
 * Toolbar that exposes its detail-level combo box and, on disposal, runs its own empty cleanup
 * before the base toolbar's.
 */
namespace bc
{

internal class DetailLevelToolbar_t : NativeInterop.ClickThroughToolStrip_t
{
    public System.Windows.Forms.ToolStripComboBox DetailLevelCombo
    {
        get
        {
            return mDetailLevelCombo;
        }
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
    {
        if (A_0)
        {
            try
            {
                // This resolves to the private parameterless Dispose below, which does nothing;
                // base.Dispose(true) sits in the finally so it runs even if that call throws.
                this.Dispose();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            base.Dispose(false);
        }
    }

    private void Dispose()
    {
    }

    private System.Windows.Forms.ToolStripComboBox mDetailLevelCombo;
}

}
