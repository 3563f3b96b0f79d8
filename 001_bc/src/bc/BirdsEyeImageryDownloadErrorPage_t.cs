/*
 * An error page of the birds-eye imagery wizard that shows the message text from the dialog's
 * ErrorOccurred event. Back restarts the whole dialog, and Dispose removes the event subscription.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
internal partial class BirdsEyeImageryDownloadErrorPage_t : WizardPage_t
{
private System.ComponentModel.Container components;
private Label mStatusLabel;
private BirdsEyeImageryDownloadDialog_t mParentDialog;

public BirdsEyeImageryDownloadErrorPage_t(BirdsEyeImageryDownloadDialog_t aParentDialog)
{
mParentDialog = aParentDialog;
// If setup or the subscription throws, the base control is disposed before the exception is
// rethrown.
try
{
InitializeComponent();
mParentDialog.Events().ErrorOccurred += (ErrorOccurred_t)this.HandleErrorOccurred;
}
catch
{
base.Dispose(true);
throw;
}
}

public override bool EnableBack()
{
return true;
}

public override bool EnableCancel()
{
return true;
}

public override void HandleBackClicked(System.Object sender, System.EventArgs e)
{
mParentDialog.RestartDialog();
}

#region Windows Form Designer generated code

private void InitializeComponent()
{
mStatusLabel = new Label();
System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(BirdsEyeImageryDownloadErrorPage_t));
TableLayoutPanel tableLayoutPanel = new TableLayoutPanel();
tableLayoutPanel.SuspendLayout();
base.SuspendLayout();

//
// tableLayoutPanel
//
componentResourceManager.ApplyResources(tableLayoutPanel, "tableLayoutPanel1");
tableLayoutPanel.Controls.Add(this.mStatusLabel, 0, 0);
tableLayoutPanel.Name = "tableLayoutPanel1";
//
// mStatusLabel
//
componentResourceManager.ApplyResources(this.mStatusLabel, "mStatusLabel");
this.mStatusLabel.MaximumSize = new System.Drawing.Size(344, 0);

this.mStatusLabel.Name = "mStatusLabel";

//
// BirdsEyeImageryDownloadErrorPage_t
//
componentResourceManager.ApplyResources(this, "$this");
base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
base.Controls.Add(tableLayoutPanel);
base.Name = "BirdsEyeImageryDownloadErrorPage_t";
tableLayoutPanel.ResumeLayout(false);
tableLayoutPanel.PerformLayout();
this.ResumeLayout(false);
this.PerformLayout();
}
#endregion
#region CODE BEHIND

private void HandleErrorOccurred(String aErrorMessage)
    {
        mStatusLabel.Text = aErrorMessage;
    }

#endregion

/// <summary>Stops following the dialog's errors and frees the controls' container.</summary>
private void dispose()
{
mParentDialog.Events().ErrorOccurred -= (ErrorOccurred_t)this.HandleErrorOccurred;
if (components != null)
{
components.Dispose();
}
}

/// <summary>
/// dispose runs only when disposing, and base.Dispose(true) follows in finally; otherwise only
/// base.Dispose(false) runs.
/// </summary>
protected override void Dispose(bool disposing)
{
  if (disposing)
  try
  {
  unchecked
  {
  dispose();
  return;
  }
  }
  finally
  {
  base.Dispose(true);
  }
  base.Dispose(false);
}
}
}
