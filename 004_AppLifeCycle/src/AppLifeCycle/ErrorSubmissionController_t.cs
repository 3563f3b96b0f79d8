using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Dorleren;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace AppLifeCycle
{
  /// <summary>
  /// This class handles the user interraction, and is the complement to the native error sumbission controller.
  /// </summary>
  unsafe partial class ErrorSubmissionController_t : IDisposable
  {
    /// <summary>
    /// This handle owns the native log file once SubmitError passes its pointer in through Reset.
    /// </summary>
    private readonly Interop.LogFileHandle mLogFile = new Interop.LogFileHandle();
    private Form mUpdateProgressDialog;

    /// <summary>
    /// The steps run in this order: build the log file, report the fault, and only if the error
    /// file has content, settle the update status. That may mean waiting in a modal dialog. The
    /// prompt shown then depends on the final status.
    /// </summary>
    public void SubmitError()
    {
      // Prepare product history.
      err.LogFile_t* aNewLogFile = (err.LogFile_t*)Module1.@new((uint)sizeof(err.LogFile_t));
      // If ConstructLogFile throws, aConstructed stays false and the finally deletes the raw
      // allocation. On success the handle takes ownership through Reset. If the allocation
      // returned null, the handle is given null.
      err.LogFile_t* aLogFile = null;
      bool aConstructed = false;
      try
      {
        if (aNewLogFile != null)
        {
          aLogFile = Module1.ConstructLogFile(aNewLogFile);
        }
        aConstructed = true;
      }
      finally
      {
        if (!aConstructed)
        {
          Module1.delete(aNewLogFile);
        }
      }
      mLogFile.Reset(aLogFile);

      //Report App Fault
      if (mLogFile.Ptr()->ReportAppFault() && mLogFile.Ptr()->GetErrorFileSize() > 0)
      {
        // Show updater dialog.
        UpdateModel_t aModel = Module1.SoftwareUpdateManager().Model();
        // Unknown means no check has started, so one is started here and awaited. Checking means a
        // check is already running and is awaited. Any other status is already settled, so no
        // dialog is shown.
        bool aWaitForCheck = (aModel.UpdateStatus == UpdateModel_t.Status_t.eUnknown);
        if (aWaitForCheck)
        {
          Module1.SoftwareUpdateManager().CheckForUpdates();
        }
        else
        {
          aWaitForCheck = (aModel.UpdateStatus == UpdateModel_t.Status_t.eChecking);
        }
        if (aWaitForCheck)
        {
          // The handler must be attached before ShowDialog, because the handler is what closes the
          // dialog once the status settles, and ShowDialog blocks until then.
          aModel.PropertyChanged += HandleSoftwareUpdateStatusChange;

          mUpdateProgressDialog = new SoftwareUpdateProgress_t();
          // If the user cancels, the method returns at once and no prompt is shown.
          if (mUpdateProgressDialog.ShowDialog() == DialogResult.Cancel)
          {
            return;
          }
          mUpdateProgressDialog.Dispose();
          mUpdateProgressDialog = null;

          // Detached after the wait, so later status changes do not reach the dialog field, which
          // is now null.
          aModel.PropertyChanged -= HandleSoftwareUpdateStatusChange;
        }

        // Dialog ended with a status result.
        switch (aModel.UpdateStatus)
        {
          // Available and ready to install lead to the upgrade prompt. Downloading, a failed check
          // and up to date lead to submit or email, depending on whether shutdown succeeded.
          // Unknown and checking show nothing.
          case (UpdateModel_t.Status_t.eUpdateAvailable):
          case (UpdateModel_t.Status_t.eReadyToInstall):
            {
              PromptToUpgrade();
            }
            break;

          case (UpdateModel_t.Status_t.eDownloading):
          case (UpdateModel_t.Status_t.eCheckFailed):
          case (UpdateModel_t.Status_t.eUpToDate):
            {
              // Mail error report.
              if (Module1.SystemShutdownWasSuccessful())
              {
                PromptToSubmitError();
              }
              else
              {
                PromptToEmailError();
              }
            }
            break;

          default:
            break;
        }
      }
    }

    /// <summary>
    /// The built-in address is used unless the metadata support email has a nonzero size.
    /// </summary>
    private void PromptToEmailError()
    {
      // Default address
      string aEmail = "application.support@vendor.example";

      // Check for an application specific address
      if (Module1.GetAppMetaData()->mSupportEmail.mSize != 0)
      {
        aEmail = Module1.ToManagedString(&Module1.GetAppMetaData()->mSupportEmail);
      }

      using (FatalErrorDialog_t aErDialog = new FatalErrorDialog_t(Module1.ToManagedString(&Module1.GetAppMetaData()->mPartNumber)))
      {
        aErDialog.ProblemText = GetProblemText();
        aErDialog.PromptToEmail(aEmail);
        // The dialog raises CopyLogClicked from its Send button only in copy mode. Otherwise Send
        // closes the dialog.
        aErDialog.CopyLogClicked += HandleCopyLogClicked;

        aErDialog.ShowDialog();
      }
    }

    /// <summary>
    /// This closes the progress dialog with OK once UpdateStatus reaches a settled value. Unknown
    /// and Checking leave it open. Other property names are ignored.
    /// </summary>
    private void HandleSoftwareUpdateStatusChange(object aSender, PropertyChangedEventArgs aEventArgs)
    {
      if (aEventArgs.PropertyName == "UpdateStatus")
      {
        UpdateModel_t.Status_t aUpdateStatus = Module1.SoftwareUpdateManager().Model().UpdateStatus;
        if (aUpdateStatus == UpdateModel_t.Status_t.eUpdateAvailable
            || aUpdateStatus == UpdateModel_t.Status_t.eReadyToInstall
            || aUpdateStatus == UpdateModel_t.Status_t.eDownloading
            || aUpdateStatus == UpdateModel_t.Status_t.eCheckFailed
            || aUpdateStatus == UpdateModel_t.Status_t.eUpToDate)
        {
          mUpdateProgressDialog.DialogResult = DialogResult.OK;
          mUpdateProgressDialog.Close();
        }
      }
    }

    private string GetProblemText()
    {
      return File.ReadAllText(mLogFile.Ptr()->Path());
    }

    /// <summary>
    /// Offers the downloaded update, which may fix the fault; without one the error is submitted.
    /// </summary>
    private void PromptToUpgrade()
    {
      if (!Updates.UpdateIsDownloaded())
      {
        PromptToSubmitError();
      }
      else if (MessageBox.Show("A newer version (" + Updates.VersionNumber() + ") is ready to install and may fix this problem. Install it now?",
        Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      {
        Updates.LaunchInstaller();
      }
    }

    private void PromptToSubmitError()
    {
      using (FatalErrorDialog_t aErDialog = new FatalErrorDialog_t(Module1.ToManagedString(&Module1.GetAppMetaData()->mPartNumber)))
      {
        aErDialog.ProblemText = GetProblemText();
        if (aErDialog.ShowDialog() == DialogResult.OK)
        {
          Dorleren.ErrorReportServer_t.Submit(mLogFile.Ptr()->Path(), aErDialog.UserEmail, aErDialog.UserDescription);
        }
      }
    }

    private void HandleCopyLogClicked(object aSender, EventArgs aEventArgs)
    {
      Clipboard.SetText(GetProblemText());
    }

    /// <summary>
    /// A dialog left open by Cancel is closed here and stops listening to the model.
    /// </summary>
    private void Destroy()
    {
      Module1.SoftwareUpdateManager().Model().PropertyChanged -= HandleSoftwareUpdateStatusChange;
      if (mUpdateProgressDialog != null)
      {
        mUpdateProgressDialog.Dispose();
        mUpdateProgressDialog = null;
      }
    }

    #region IDisposable Members

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool aNormalDestruction)
    {
      if (aNormalDestruction)
      {
        try
        {
          Destroy();
        }
        finally
        {
          mLogFile.Dispose();
        }
      }
    }
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion

  }
}
