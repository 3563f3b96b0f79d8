using System;
using System.Windows.Forms;

namespace bc
{
  partial class SimpleJnxOverlayProperties_t
  {
    /// <summary>
    /// The overlay's balloon: its symbol and name, and below them a warning that stays hidden
    /// while the selected map product shows the overlay.
    /// </summary>
    public SimpleJnxOverlayProperties_t(JnxOverlayTag_t aOverlay)
      : base(Module1.GetDefaultSymbolImageList().ImageList.Images[(int)FolderDataListImageList_t.ImageTypes_t.eJnx], aOverlay)
    {
      mOverlay = aOverlay;
      SuspendLayout();
      mWarningLabel = new Label();
      mWarningLabel.AutoSize = true;
      mWarningLabel.MaximumSize = new System.Drawing.Size(200, 0);
      mWarningLabel.Name = "mWarningLabel";
      mWarningLabel.Visible = false;
      RowCount = 2;
      RowStyles.Add(new RowStyle());
      Controls.Add(mWarningLabel, 0, 1);
      SetColumnSpan(mWarningLabel, 2);
      ResumeLayout(false);
      PerformLayout();
      Module1.GetMapDisplayCollection().SelectedMapProductChanged += new EventHandler(HandleSelectedMapProductChanged);
      MapProductChanged();
    }

    /// <summary>
    /// The warning for the selected map product (none when it shows the overlay) is shown under
    /// the name.
    /// </summary>
    private unsafe void MapProductChanged()
    {
      string vWarning = Module1.JnxOverlayWarning(mOverlay.Id, Module1.GetMapDisplayCollection().MasterProductSelection());
      mWarningLabel.Text = vWarning;
      mWarningLabel.Visible = !string.IsNullOrEmpty(vWarning);
    }

    private void ReleaseResources()
    {
      Module1.GetMapDisplayCollection().SelectedMapProductChanged -= new EventHandler(HandleSelectedMapProductChanged);
    }
  }
}
