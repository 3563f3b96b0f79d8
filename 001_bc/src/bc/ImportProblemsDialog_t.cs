/*
 * Lists the imported files that had problems in a read-only grid and lets the user hide
 * warning-only rows. The constructor fills the grid once while event handling is suppressed. After
 * that, the hide box re-filters the grid, and the never-show box writes the user setting straight
 * away, before OK is pressed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
  /// <summary>
  /// Dialog that is shown after an import file to report any problems opening files and
  /// opportunity to hide warnings.
  /// </summary>
  internal partial class ImportProblemsDialog_t : BaseAppForm_t
  {
    public ImportProblemsDialog_t(Form aOwner, List<ImportWorkerData_t> aResults)
      : base(aOwner)
    {
      mResults = aResults;
      // Set while the constructor assigns the checkboxes, whose CheckedChanged handlers would
      // otherwise refresh early and write the setting back.
      mInitializing = true;

      bool lInitializationOk = false;

      try
      {
        InitializeComponent();

        mNeverShowWarningsCheckBox.Checked = Module1.GetUserSettings().ApplicationOptions.DoNotShowWarningsOnlyImportDialog;
        // Warnings start hidden whenever the user has chosen never to be shown them.
        mHideWarningsCheckbox.Checked = mNeverShowWarningsCheckBox.Checked;

        RefreshProblemsList();
        mInitializing = false;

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
    /// One row per imported file that had problems: file, status and details. Files with only
    /// warnings are left out while warnings are hidden; files without problems never show.
    /// </summary>
    private unsafe void RefreshProblemsList()
    {
      mProblemsList.Rows.Clear();
      foreach (ImportWorkerData_t lResult in mResults)
      {
        ImportData_t* lData = NativeInterop.ImportDataHandle.op_PointerDereference(lResult.mImportData);
        if (lData == null)
        {
          continue;
        }
        bool lHasErrors = Module1.ImportHasErrors(lData);
        // Example: a file with only warnings shows while hide is unchecked, and a file with errors
        // shows either way.
        if (!lHasErrors && (!Module1.ImportHasWarnings(lData) || mHideWarningsCheckbox.Checked))
        {
          continue;
        }
        // Row values follow the column order: file, status, details.
        mProblemsList.Rows.Add(Module1.GetImportFileName(lData), Module1.GetImportStatus(lData), Module1.GetImportDetails(lData));
      }
    }

    private void DisposeComponents()
    {
      // Null-checked, so a form whose container was never created disposes without error.
      Container lComponents = components;
      if (lComponents != null)
      {
        ((IDisposable)lComponents).Dispose();
      }
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportProblemsDialog_t));
      mHideWarningsCheckbox = new System.Windows.Forms.CheckBox();
      mNeverShowWarningsCheckBox = new System.Windows.Forms.CheckBox();
      mOkButton = new System.Windows.Forms.Button();
      mProblemsList = new System.Windows.Forms.DataGridView();
      mFileColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      mStatusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      mDetailsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      System.Windows.Forms.TableLayoutPanel theMainLayout = new System.Windows.Forms.TableLayoutPanel();
      System.Windows.Forms.Label theTitle = new System.Windows.Forms.Label();
      System.Windows.Forms.TableLayoutPanel theBottomPanel = new System.Windows.Forms.TableLayoutPanel();
      theMainLayout.SuspendLayout();
      theBottomPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(mProblemsList)).BeginInit();
      SuspendLayout();
      // 
      // theMainLayout
      // 
      resources.ApplyResources(theMainLayout, "theMainTablePanel");
      theMainLayout.Controls.Add(theTitle, 0, 0);
      theMainLayout.Controls.Add(theBottomPanel, 0, 2);
      theMainLayout.Controls.Add(mProblemsList, 0, 1);
      theMainLayout.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
      theMainLayout.Name = "theMainTablePanel";
      // 
      // theTitle
      // 
      resources.ApplyResources(theTitle, "theTitle");
      theTitle.Name = "theTitle";
      // 
      // theBottomPanel
      // 
      resources.ApplyResources(theBottomPanel, "theBottomPanel");
      theBottomPanel.Controls.Add(mHideWarningsCheckbox, 0, 0);
      theBottomPanel.Controls.Add(mNeverShowWarningsCheckBox, 0, 1);
      theBottomPanel.Controls.Add(mOkButton, 1, 1);
      theBottomPanel.Name = "theBottomPanel";
      // 
      // mHideWarningsCheckbox
      // 
      resources.ApplyResources(mHideWarningsCheckbox, "mHideWarningsCheckbox");
      mHideWarningsCheckbox.Name = "mHideWarningsCheckbox";
      mHideWarningsCheckbox.UseVisualStyleBackColor = true;
      mHideWarningsCheckbox.CheckedChanged += new System.EventHandler(HandleHideWarningsCheckBoxChecked);
      // 
      // mNeverShowWarningsCheckBox
      // 
      resources.ApplyResources(mNeverShowWarningsCheckBox, "mNeverShowWarningsCheckBox");
      mNeverShowWarningsCheckBox.Name = "mNeverShowWarningsCheckBox";
      mNeverShowWarningsCheckBox.UseVisualStyleBackColor = true;
      mNeverShowWarningsCheckBox.CheckedChanged += new System.EventHandler(HandleNeverShowWarningsCheckBoxClicked);
      // 
      // mOkButton
      // 
      mOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      resources.ApplyResources(mOkButton, "mOkButton");
      mOkButton.Name = "mOkButton";
      mOkButton.UseVisualStyleBackColor = true;
      // 
      // mProblemsList
      // 
      mProblemsList.AllowUserToAddRows = false;
      mProblemsList.AllowUserToDeleteRows = false;
      mProblemsList.AllowUserToResizeRows = false;
      mProblemsList.BackgroundColor = System.Drawing.SystemColors.Window;
      mProblemsList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      mProblemsList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        mFileColumn,
        mStatusColumn,
        mDetailsColumn});
      resources.ApplyResources(mProblemsList, "mProblemsList");
      mProblemsList.Name = "mProblemsList";
      mProblemsList.ReadOnly = true;
      mProblemsList.RowHeadersVisible = false;
      // 
      // mFileColumn
      // 
      mFileColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
      resources.ApplyResources(mFileColumn, "mFileColumn");
      mFileColumn.Name = "mFileColumn";
      mFileColumn.ReadOnly = true;
      mFileColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // mStatusColumn
      // 
      resources.ApplyResources(mStatusColumn, "mStatusColumn");
      mStatusColumn.Name = "mStatusColumn";
      mStatusColumn.ReadOnly = true;
      mStatusColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // mDetailsColumn
      // 
      mDetailsColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      resources.ApplyResources(mDetailsColumn, "mDetailsColumn");
      mDetailsColumn.Name = "mDetailsColumn";
      mDetailsColumn.ReadOnly = true;
      mDetailsColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // ImportProblemsDialog_t
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(theMainLayout);
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "ImportProblemsDialog_t";
      theMainLayout.ResumeLayout(false);
      theMainLayout.PerformLayout();
      theBottomPanel.ResumeLayout(false);
      theBottomPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(mProblemsList)).EndInit();
      ResumeLayout(false);
    }

    private void HandleHideWarningsCheckBoxChecked(object sender, EventArgs e)
    {
      if (mInitializing == false)
      {
        // Rebuilds every row from mResults, so unchecking the box brings hidden rows back.
        RefreshProblemsList();
      }
    }

    private void HandleNeverShowWarningsCheckBoxClicked(object sender, EventArgs e)
    {
      if (mInitializing == false)
      {
        // Written as soon as the box changes, not when OK is pressed.
        Module1.GetUserSettings().ApplicationOptions.DoNotShowWarningsOnlyImportDialog = mNeverShowWarningsCheckBox.Checked;
      }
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
          base.Dispose(true);
        }
      }
      else
      {
        base.Dispose(false);
      }
    }

    private Container components;

    private DataGridView mProblemsList;
    private DataGridViewTextBoxColumn mFileColumn;
    private DataGridViewTextBoxColumn mStatusColumn;
    private DataGridViewTextBoxColumn mDetailsColumn;
    private CheckBox mHideWarningsCheckbox;
    private CheckBox mNeverShowWarningsCheckBox;
    private Button mOkButton;

    private List<ImportWorkerData_t> mResults;
    private bool mInitializing;
  }
}
