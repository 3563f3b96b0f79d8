using System.ComponentModel;
using Globals = Module1;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace BaseCamp {
// Begin class BetaAnalyticsConfirmationDialog_t
  internal partial class BetaAnalyticsConfirmationDialog_t : Form {
// Begin field IContainer BetaAnalyticsConfirmationDialog_t::components
    private System.ComponentModel.IContainer components;
// End field IContainer BetaAnalyticsConfirmationDialog_t::components

// Begin field PictureBox BetaAnalyticsConfirmationDialog_t::mIcon
    private System.Windows.Forms.PictureBox mIcon;
// End field PictureBox BetaAnalyticsConfirmationDialog_t::mIcon

// Begin field LinkLabel BetaAnalyticsConfirmationDialog_t::mLinkMessage
    private System.Windows.Forms.LinkLabel mLinkMessage;
// End field LinkLabel BetaAnalyticsConfirmationDialog_t::mLinkMessage

// Begin field Button BetaAnalyticsConfirmationDialog_t::mYesButton
    private System.Windows.Forms.Button mYesButton;
// End field Button BetaAnalyticsConfirmationDialog_t::mYesButton

// Begin field Button BetaAnalyticsConfirmationDialog_t::mNoButton
    private System.Windows.Forms.Button mNoButton;
// End field Button BetaAnalyticsConfirmationDialog_t::mNoButton

// Begin method BetaAnalyticsConfirmationDialog_t::OnKeyDown
    protected override void OnKeyDown(KeyEventArgs aArgs)
    {
      // Escape cancels the dialog and closes it after the base handler has run.
      if (aArgs.KeyCode == System.Windows.Forms.Keys.Escape) {
        DialogResult = DialogResult.Cancel;
        base.OnKeyDown(aArgs);
        Close();
      }
      else {
        base.OnKeyDown(aArgs);
      }
    }
// End method BetaAnalyticsConfirmationDialog_t::OnKeyDown

// Begin method BetaAnalyticsConfirmationDialog_t::HandleLinkClicked
    private void HandleLinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
      string url = e.Link.LinkData as string;
      // Only links carrying a non-empty string in LinkData are opened; other links do nothing.
      if (!string.IsNullOrEmpty(url)) {
        Globals.OpenUrl(url);
      }
    }
// End method BetaAnalyticsConfirmationDialog_t::HandleLinkClicked

// Begin method BetaAnalyticsConfirmationDialog_t::Release
    private void Release()
    {
      if (components != null) {
        components.Dispose();
      }
    }
// End method BetaAnalyticsConfirmationDialog_t::Release

// Begin method BetaAnalyticsConfirmationDialog_t::Dispose
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool aDisposing)
    {
      if (aDisposing) {
        try {
          Release();
        } finally {
          base.Dispose(true);
        }
      } else {
        base.Dispose(false);
      }
    }
// End method BetaAnalyticsConfirmationDialog_t::Dispose
  }
// End class BetaAnalyticsConfirmationDialog_t
} //end of namespace BaseCamp
