using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
  internal partial class ImportDataDialog_t : Form
  {
    /// <summary>
    /// Builds the dialog and its worker. If anything in the try block throws, the partly built form
    /// is disposed before the exception leaves the constructor.
    /// </summary>
    public ImportDataDialog_t( Form aOwner, string[] aFiles, DisplayGroup_t aTarget)
    {
      mTarget = aTarget;
      mFiles = aFiles;

      mCreatedLists = new List<ListTag_t>();
      mCreatedFolders = new List<ListFolderTag_t>();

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
        // The flag is still false only when InitializeComponent or the worker setup threw.
        if (!lInitializationOk)
        {
          base.Dispose(true);
        }
      }
    }

    public DisplayGroup_t DisplayGroupToSelect()
    {
      return mDisplayGroupToSelect;
    }

    /// <summary>
    /// Adventure targets import every file they support directly. Only the files that importer
    /// reports as unsupported go to the background worker. Other targets send every file to the
    /// worker.
    /// </summary>
    protected override void OnShown(EventArgs e)
    {
      string[] lFilesToImportExternally = mFiles;

      Adventure_t lAdventureTarget = mTarget as Adventure_t;
      if (lAdventureTarget != null)
      {
        AdventureFileImporter_t lAdventureImporter = new AdventureFileImporter_t();

        lAdventureImporter.ImportFiles(mFiles, lAdventureTarget);
        // Copied into an array so the worker gets the same string[] shape as mFiles.
        lFilesToImportExternally = new string[lAdventureImporter.UnsupportedFiles.Count];
        lAdventureImporter.UnsupportedFiles.CopyTo(lFilesToImportExternally, 0);
      }

      // With nothing left to import, the dialog closes at once and no worker is started.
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
    /// The import worker is the dialog's only component.
    /// </summary>
    private void DisposeComponents()
    {
      mImportWorker.Dispose();
    }

    [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
      // The finally block runs base disposal even if disposing the components throws.
      if (disposing)
      {
        try
        {
          DisposeComponents();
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

    delegate ListFolderTag_t CreateListFolderHandler(DisplayGroup_t aParent, string aName);
    delegate ListTag_t CreateListHandler(DisplayGroup_t aParent, string aName);

    private System.ComponentModel.BackgroundWorker mImportWorker;
    private DisplayGroup_t mTarget;
    private System.Windows.Forms.ProgressBar mProgressBar;
    private string[] mFiles;
    private DisplayGroup_t mDisplayGroupToSelect;
    private List<ListTag_t> mCreatedLists;
    private List<ListFolderTag_t> mCreatedFolders;
  }
}
