/*
 * Imports files into a display group while showing a progress dialog. OnShown first hands
 * Adventure_t targets to AdventureFileImporter_t and passes only the files it could not take to a
 * BackgroundWorker. The worker reads each file natively and uses Invoke to create lists and merge
 * data on the dialog thread. When the worker ends, the completion handler chooses the group to
 * select and shows ImportProblemsDialog_t if any file had errors or shown warnings. It then
 * disposes the per-file results and closes, and DisplayGroupToSelect returns the chosen group.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
  internal partial class ImportDataDialog_t : Form
  {
    public ImportDataDialog_t( Form aOwner, string[] aFiles, DisplayGroup_t aTarget)
    {
      mTarget = aTarget;
      mFiles = aFiles;

      mCreatedLists = new List<ListTag_t>();
      mCreatedFolders = new List<ListFolderTag_t>();

      // If InitializeComponent or the worker setup throws, the finally block disposes the
      // half-built form before the exception leaves the constructor.
      bool lInitializationOk = false;

      try
      {
        InitializeComponent();
        Owner = aOwner;

        mImportWorker = new System.ComponentModel.BackgroundWorker();
        mImportWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(HandleImportFileStart);
        mImportWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(HandleImportFileComplete);

        lInitializationOk = true;
      }
      finally
      {
        if (!lInitializationOk)
        {
          base.Dispose(true);
        }
      }
    }

    /// <summary>
    /// Null until the completion handler has run and at least one list was created.
    /// </summary>
    public DisplayGroup_t DisplayGroupToSelect()
    {
      return mDisplayGroupToSelect;
    }

    protected override void OnShown(EventArgs e)
    {
      string[] lFilesToImportExternally = mFiles;

      Adventure_t lAdventureTarget = mTarget as Adventure_t;
      if (lAdventureTarget != null)
      {
        AdventureFileImporter_t lAdventureImporter = new AdventureFileImporter_t();

        lAdventureImporter.ImportFiles(mFiles, lAdventureTarget);
        // Only files the adventure importer could not take go on to the worker; if it took all of
        // them, the dialog closes at once.
        lFilesToImportExternally = new string[lAdventureImporter.UnsupportedFiles.Count];
        lAdventureImporter.UnsupportedFiles.CopyTo(lFilesToImportExternally, 0);
      }

      if (lFilesToImportExternally.Length > 0)
      {
        mImportWorker.RunWorkerAsync(lFilesToImportExternally);
      }
      else
      {
        Close();
      }
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportDataDialog_t));
      System.Windows.Forms.Label mMessageLabel = new System.Windows.Forms.Label();
      mProgressBar = new System.Windows.Forms.ProgressBar();
      System.Windows.Forms.TableLayoutPanel mTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      mTableLayoutPanel.SuspendLayout();
      SuspendLayout();
      // 
      // mTableLayoutPanel
      // 
      resources.ApplyResources(mTableLayoutPanel, "theMainLayout");
      mTableLayoutPanel.Controls.Add(mMessageLabel, 0, 0);
      mTableLayoutPanel.Controls.Add(mProgressBar, 0, 1);
      mTableLayoutPanel.Name = "theMainLayout";
      // 
      // mMessageLabel
      // 
      resources.ApplyResources(mMessageLabel, "theMessageLabel");
      mMessageLabel.Name = "theMessageLabel";
      //
      // mProgressBar
      //
      resources.ApplyResources(mProgressBar, "mProgressBar");
      mProgressBar.Name = "mProgressBar";
      mProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
      // 
      // ImportDataDialog_t
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      ControlBox = false;
      Controls.Add(mTableLayoutPanel);
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "ImportDataDialog_t";
      ShowIcon = false;
      ShowInTaskbar = false;
      mTableLayoutPanel.ResumeLayout(false);
      mTableLayoutPanel.PerformLayout();
      ResumeLayout(false);
    }


    /// <summary>
    /// Runs on the worker: each file is read by the native importer, then merged on the dialog's
    /// thread into a new list named after the file when the target takes children (a folder, the
    /// library), else into the target itself.
    /// </summary>
    private unsafe void HandleImportFileStart(object sender, System.ComponentModel.DoWorkEventArgs e)
    {
      string[] lFiles = (string[])e.Argument;
      List<ImportWorkerData_t> lResults = new List<ImportWorkerData_t>();
      foreach (string lFile in lFiles)
      {
        // Each file yields a native import record, which is kept in the results even when no
        // database comes back, so its errors can still be checked and listed.
        ImportData_t* lData = Module1.ReadImportFile(lFile);
        DisplayGroup_t lTarget = mTarget;
        Database.Database_t* lDatabase = Module1.GetImportDatabase(lData);
        if (lDatabase != null)
        {
          ListFolderTag_t lFolder = mTarget as ListFolderTag_t;
          if (lFolder != null)
          {
            // CreateList must run on the dialog thread, so Invoke blocks the worker until it
            // returns. A null list falls back to merging into the folder itself.
            lTarget = (DisplayGroup_t)Invoke(new CreateListHandler(CreateList), lFolder, System.IO.Path.GetFileNameWithoutExtension(lFile)) ?? mTarget;
          }
          DisplayGroup_t lMergeTarget = lTarget;
          // Merging also runs synchronously on the dialog thread, one file at a time in the given
          // order.
          Invoke(new MethodInvoker(delegate { lMergeTarget.Merge(lDatabase); }));
        }
        // The recorded Id is null only when mTarget itself is null.
        lResults.Add(new ImportWorkerData_t(lData, lTarget != null ? (Guid?)lTarget.Id : null));
      }
      e.Result = lResults;
    }

    private ListTag_t CreateList(DisplayGroup_t aParent, string aName)
    {
      // Reached through Invoke from the worker, so mCreatedLists is added to on the dialog thread.
      ListTag_t lList = ((ListFolderTag_t)aParent).CreateList(true, aName) as ListTag_t;
      if (lList != null)
      {
        mCreatedLists.Add(lList);
      }
      return lList;
    }

    /// <summary>
    /// The last list the import made is the one to select. Files with errors, or with warnings
    /// unless those are never to be shown, are listed in the problems dialog before this one
    /// closes.
    /// </summary>
    private unsafe void HandleImportFileComplete(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
      // After a worker exception or cancellation no results are read, but a list created before
      // the failure is still chosen for selection.
      List<ImportWorkerData_t> lResults = (e.Error == null && !e.Cancelled) ? e.Result as List<ImportWorkerData_t> : null;
      if (mCreatedLists.Count > 0)
      {
        mDisplayGroupToSelect = mCreatedLists[mCreatedLists.Count - 1];
      }
      if (lResults != null)
      {
        // Warnings count as problems unless the user setting hides warning-only imports.
        bool lShowWarnings = !Module1.GetUserSettings().ApplicationOptions.DoNotShowWarningsOnlyImportDialog;
        bool lHasProblems = false;
        foreach (ImportWorkerData_t lResult in lResults)
        {
          ImportData_t* lData = NativeInterop.ImportDataHandle.op_PointerDereference(lResult.mImportData);
          if (Module1.ImportHasErrors(lData) || (lShowWarnings && Module1.ImportHasWarnings(lData)))
          {
            lHasProblems = true;
          }
        }
        if (lHasProblems)
        {
          // The problems dialog reads the native records, so it must close before they are
          // disposed below.
          using (ImportProblemsDialog_t lDialog = new ImportProblemsDialog_t(this, lResults))
          {
            lDialog.ShowDialog(this);
          }
        }
        foreach (ImportWorkerData_t lResult in lResults)
        {
          lResult.Dispose();
        }
      }
      Close();
    }

    /// <summary>
    /// The import worker is the dialog's only component.
    /// </summary>
    private void DisposeComponents()
    {
      mImportWorker.Dispose();
    }

    [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          DisposeComponents();
        }
        finally
        {
          // In a finally block, so the base form is disposed even if disposing the worker throws.
          base.Dispose(true);
        }
      }
      else
      {
        base.Dispose(false);
      }
    }

    delegate ListFolderTag_t CreateListFolderHandler(DisplayGroup_t aParent, string aName);
    delegate ListTag_t CreateListHandler(DisplayGroup_t aParent, string aName);

    private System.ComponentModel.BackgroundWorker mImportWorker;
    private DisplayGroup_t mTarget;
    private System.Windows.Forms.ProgressBar mProgressBar;
    private string[] mFiles;
    private DisplayGroup_t mDisplayGroupToSelect;
    /// <summary>
    /// Lists created during this import, in creation order; the last one becomes the selection.
    /// </summary>
    private List<ListTag_t> mCreatedLists;
    private List<ListFolderTag_t> mCreatedFolders;
  }
}
