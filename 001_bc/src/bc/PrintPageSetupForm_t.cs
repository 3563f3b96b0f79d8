/*
 * This is a page-setup dialog that edits a PageSettings object and a print-properties object in
 * place. SetControlValues loads margins (converting hundredths of an inch to inches), orientation,
 * paper and map options into the controls. On OK, the page-size limits are checked and then
 * GetControlValues writes everything back. The flag mDisplayMarginsInInches is shared by loading,
 * unit switching and saving, and records which unit the margin boxes hold. Check-box handlers keep
 * the map option tied to the route details, and EnableDisablePOMargins ties the overlap margins to
 * the multi-page layout.
 */
namespace bc
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Drawing.Printing;
  using System.Runtime.ExceptionServices;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;
  using Microsoft.VisualBasic;
  using Microsoft.VisualBasic.CompilerServices;

  internal partial class PrintPageSetupForm_t : BaseAppForm_t
  {

    // Methods
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
    {
      // Components are released before the base form. The finally block makes the base dispose run
      // even if that throws.
      if (A_0)
      {
        try
        {
          this.DisposeComponents();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        // On the finalizer path only the base form is told, so the managed components are left
        // alone, as in the standard dispose pattern.
        base.Dispose(false);
      }
    }

    /// <summary>
    /// Layout is suspended while children are added and resumed afterwards, so each panel lays out
    /// once. The geocache group box starts hidden and is not placed in the top table.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager manager = new ComponentResourceManager(typeof(PrintPageSetupForm_t));
      System.Windows.Forms.TableLayoutPanel panel = new System.Windows.Forms.TableLayoutPanel();
      Label label = new Label();
      Label label2 = new Label();
      System.Windows.Forms.GroupBox box = new System.Windows.Forms.GroupBox();
      System.Windows.Forms.TableLayoutPanel panel2 = new System.Windows.Forms.TableLayoutPanel();
      System.Windows.Forms.FlowLayoutPanel panel3 = new System.Windows.Forms.FlowLayoutPanel();
      System.Windows.Forms.GroupBox box2 = new System.Windows.Forms.GroupBox();
      System.Windows.Forms.GroupBox box3 = new System.Windows.Forms.GroupBox();
      System.Windows.Forms.TableLayoutPanel panel4 = new System.Windows.Forms.TableLayoutPanel();
      Label label3 = new Label();
      Label label4 = new Label();
      Label label5 = new Label();
      Label label6 = new Label();
      Label label7 = new Label();
      Label label8 = new Label();
      Label label9 = new Label();
      Label label10 = new Label();
      this.mPaperSizeCombo = new ComboBox();
      this.mPaperSourceCombo = new ComboBox();
      this.mPOMarginsLeft = new NumericTextBox_t();
      this.mPOMarginsTop = new NumericTextBox_t();
      this.mPOMarginsRight = new NumericTextBox_t();
      this.mPOMarginsBottom = new NumericTextBox_t();
      this.mLandscape = new System.Windows.Forms.RadioButton();
      this.mPortrait = new System.Windows.Forms.RadioButton();
      this.mMarginsLeft = new NumericTextBox_t();
      this.mMarginsTop = new NumericTextBox_t();
      this.mMarginsRight = new NumericTextBox_t();
      this.mMarginsBottom = new NumericTextBox_t();
      this.mUnitsMillimeters = new System.Windows.Forms.RadioButton();
      this.mUnitsInches = new System.Windows.Forms.RadioButton();
      this.mOkButton = new Button();
      this.mCancelButton = new Button();
      this.mRouteDetailsGroupBox = new System.Windows.Forms.GroupBox();
      this.mNotesCheckBox = new System.Windows.Forms.CheckBox();
      this.mDirectionsCheckBox = new System.Windows.Forms.CheckBox();
      this.mStatisticsCheckBox = new System.Windows.Forms.CheckBox();
      this.mProfileCheckBox = new System.Windows.Forms.CheckBox();
      this.mGeoCacheDetailsGroupBox = new System.Windows.Forms.GroupBox();
      this.mHintsCheckBox = new System.Windows.Forms.CheckBox();
      this.mLogsCheckBox = new System.Windows.Forms.CheckBox();
      this.mTopTableLayout = new System.Windows.Forms.TableLayoutPanel();
      this.mPageLayoutGroupBox = new System.Windows.Forms.GroupBox();
      this.mPageOverlapMarginsGroupBox = new System.Windows.Forms.GroupBox();
      this.mMarginsGroupBox = new System.Windows.Forms.GroupBox();
      this.mMapDetailsGroupBox = new System.Windows.Forms.GroupBox();
      this.mFindResultsCheckBox = new System.Windows.Forms.CheckBox();
      this.mGridCheckBox = new System.Windows.Forms.CheckBox();
      this.mDeclinationCheckBox = new System.Windows.Forms.CheckBox();
      this.mScaleCheckBox = new System.Windows.Forms.CheckBox();
      this.mMiniMapCheckBox = new System.Windows.Forms.CheckBox();
      this.mMapCheckBox = new System.Windows.Forms.CheckBox();
      box.SuspendLayout();
      panel.SuspendLayout();
      panel3.SuspendLayout();
      box3.SuspendLayout();
      panel4.SuspendLayout();
      panel2.SuspendLayout();
      box2.SuspendLayout();
      this.mRouteDetailsGroupBox.SuspendLayout();
      this.mGeoCacheDetailsGroupBox.SuspendLayout();
      this.mTopTableLayout.SuspendLayout();
      this.mPageOverlapMarginsGroupBox.SuspendLayout();
      this.mMarginsGroupBox.SuspendLayout();
      this.mMapDetailsGroupBox.SuspendLayout();
      base.SuspendLayout();
      manager.ApplyResources(box, "thePaperGroupBox");
      this.mTopTableLayout.SetColumnSpan(box, 2);
      box.Controls.Add(panel);
      Size size = new Size(0x169, 0);
      box.MinimumSize = size;
      box.Name = "thePaperGroupBox";
      box.TabStop = false;
      manager.ApplyResources(panel, "thePaperPanel");
      panel.Controls.Add(label2, 0, 0);
      panel.Controls.Add(label, 0, 1);
      panel.Controls.Add(this.mPaperSizeCombo, 1, 0);
      panel.Controls.Add(this.mPaperSourceCombo, 1, 1);
      panel.Name = "thePaperPanel";
      manager.ApplyResources(label2, "theSizeLabel");
      label2.Name = "theSizeLabel";
      manager.ApplyResources(label, "theSourceLabel");
      label.Name = "theSourceLabel";
      manager.ApplyResources(this.mPaperSizeCombo, "mPaperSizeCombo");
      this.mPaperSizeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
      this.mPaperSizeCombo.FormattingEnabled = true;
      this.mPaperSizeCombo.Name = "mPaperSizeCombo";
      manager.ApplyResources(this.mPaperSourceCombo, "mPaperSourceCombo");
      this.mPaperSourceCombo.DropDownStyle = ComboBoxStyle.DropDownList;
      this.mPaperSourceCombo.FormattingEnabled = true;
      this.mPaperSourceCombo.Name = "mPaperSourceCombo";
      manager.ApplyResources(panel4, "thePageOverlapMarginsPanel");
      panel4.Controls.Add(label3, 0, 0);
      panel4.Controls.Add(label4, 0, 1);
      panel4.Controls.Add(label5, 2, 0);
      panel4.Controls.Add(label6, 2, 1);
      panel4.Controls.Add(this.mPOMarginsLeft, 1, 0);
      panel4.Controls.Add(this.mPOMarginsTop, 1, 1);
      panel4.Controls.Add(this.mPOMarginsRight, 3, 0);
      panel4.Controls.Add(this.mPOMarginsBottom, 3, 1);
      panel4.Name = "thePageOverlapMarginsPanel";
      manager.ApplyResources(label3, "thePOMarginsLeftLabel");
      label3.Name = "thePOMarginsLeftLabel";
      manager.ApplyResources(label4, "thePOMarginsTopLabel");
      label4.Name = "thePOMarginsTopLabel";
      manager.ApplyResources(label5, "thePOMarginsRightLabel");
      label5.Name = "thePOMarginsRightLabel";
      manager.ApplyResources(label6, "thePOMarginsBottomLabel");
      label6.Name = "thePOMarginsBottomLabel";
      manager.ApplyResources(this.mPOMarginsLeft, "mPOMarginsLeft");
      this.mPOMarginsLeft.Name = "mPOMarginsLeft";
      manager.ApplyResources(this.mPOMarginsTop, "mPOMarginsTop");
      this.mPOMarginsTop.Name = "mPOMarginsTop";
      manager.ApplyResources(this.mPOMarginsRight, "mPOMarginsRight");
      this.mPOMarginsRight.Name = "mPOMarginsRight";
      manager.ApplyResources(this.mPOMarginsBottom, "mPOMarginsBottom");
      this.mPOMarginsBottom.Name = "mPOMarginsBottom";
      manager.ApplyResources(box2, "theOrientationGroupBox");
      box2.Controls.Add(this.mLandscape);
      box2.Controls.Add(this.mPortrait);
      Size size3 = new Size(150, 0);
      box2.MinimumSize = size3;
      box2.Name = "theOrientationGroupBox";
      box2.TabStop = false;
      manager.ApplyResources(this.mLandscape, "mLandscape");
      this.mLandscape.Name = "mLandscape";
      this.mLandscape.TabStop = true;
      this.mLandscape.UseVisualStyleBackColor = true;
      manager.ApplyResources(this.mPortrait, "mPortrait");
      this.mPortrait.Name = "mPortrait";
      this.mPortrait.TabStop = true;
      this.mPortrait.UseVisualStyleBackColor = true;
      manager.ApplyResources(panel2, "theMarginsPanel1");
      panel2.Controls.Add(this.mMarginsLeft, 1, 0);
      panel2.Controls.Add(this.mMarginsTop, 1, 1);
      panel2.Controls.Add(this.mMarginsRight, 3, 0);
      panel2.Controls.Add(this.mMarginsBottom, 3, 1);
      panel2.Controls.Add(label7, 0, 0);
      panel2.Controls.Add(label8, 0, 1);
      panel2.Controls.Add(label9, 2, 0);
      panel2.Controls.Add(label10, 2, 1);
      panel2.Name = "theMarginsPanel1";
      manager.ApplyResources(this.mMarginsLeft, "mMarginsLeft");
      this.mMarginsLeft.Name = "mMarginsLeft";
      manager.ApplyResources(this.mMarginsTop, "mMarginsTop");
      this.mMarginsTop.Name = "mMarginsTop";
      manager.ApplyResources(this.mMarginsRight, "mMarginsRight");
      this.mMarginsRight.Name = "mMarginsRight";
      manager.ApplyResources(this.mMarginsBottom, "mMarginsBottom");
      this.mMarginsBottom.Name = "mMarginsBottom";
      manager.ApplyResources(label7, "theLeftMarginsLabel");
      label7.Name = "theLeftMarginsLabel";
      manager.ApplyResources(label8, "theTopMarginsLabel");
      label8.Name = "theTopMarginsLabel";
      manager.ApplyResources(label9, "theRightMarginsLabel");
      label9.Name = "theRightMarginsLabel";
      manager.ApplyResources(label10, "theBottomMarginsLabel");
      label10.Name = "theBottomMarginsLabel";
      manager.ApplyResources(box3, "theUnitsGroupBox");
      box3.Controls.Add(this.mUnitsMillimeters);
      box3.Controls.Add(this.mUnitsInches);
      Size size4 = new Size(200, 0);
      box3.MinimumSize = size4;
      box3.Name = "theUnitsGroupBox";
      box3.TabStop = false;
      manager.ApplyResources(this.mUnitsMillimeters, "mUnitsMillimeters");
      this.mUnitsMillimeters.Name = "mUnitsMillimeters";
      this.mUnitsMillimeters.TabStop = true;
      this.mUnitsMillimeters.UseVisualStyleBackColor = true;
      this.mUnitsMillimeters.CheckedChanged += new EventHandler(this.HandleUnitsChanged);
      manager.ApplyResources(this.mUnitsInches, "mUnitsInches");
      this.mUnitsInches.Name = "mUnitsInches";
      this.mUnitsInches.TabStop = true;
      this.mUnitsInches.UseVisualStyleBackColor = true;
      this.mUnitsInches.CheckedChanged += new EventHandler(this.HandleUnitsChanged);
      manager.ApplyResources(panel3, "theButtonLayout");
      panel3.Controls.Add(this.mOkButton);
      panel3.Controls.Add(this.mCancelButton);
      panel3.Name = "theButtonLayout";
      manager.ApplyResources(this.mOkButton, "mOkButton");
      this.mOkButton.DialogResult = DialogResult.OK;
      this.mOkButton.Name = "mOkButton";
      this.mOkButton.UseVisualStyleBackColor = true;
      this.mOkButton.Click += new EventHandler(this.HandleOkButtonClick);
      manager.ApplyResources(this.mCancelButton, "mCancelButton");
      this.mCancelButton.DialogResult = DialogResult.Cancel;
      this.mCancelButton.Name = "mCancelButton";
      this.mCancelButton.UseVisualStyleBackColor = true;
      manager.ApplyResources(this.mRouteDetailsGroupBox, "mRouteDetailsGroupBox");
      this.mRouteDetailsGroupBox.BackColor = SystemColors.Control;
      this.mRouteDetailsGroupBox.Controls.Add(this.mNotesCheckBox);
      this.mRouteDetailsGroupBox.Controls.Add(this.mDirectionsCheckBox);
      this.mRouteDetailsGroupBox.Controls.Add(this.mStatisticsCheckBox);
      this.mRouteDetailsGroupBox.Controls.Add(this.mProfileCheckBox);
      Size size5 = new Size(200, 0);
      this.mRouteDetailsGroupBox.MinimumSize = size5;
      this.mRouteDetailsGroupBox.Name = "mRouteDetailsGroupBox";
      this.mRouteDetailsGroupBox.TabStop = false;
      manager.ApplyResources(this.mNotesCheckBox, "mNotesCheckBox");
      this.mNotesCheckBox.Name = "mNotesCheckBox";
      this.mNotesCheckBox.UseVisualStyleBackColor = true;
      this.mNotesCheckBox.CheckedChanged += new EventHandler(this.HandleMainElementCheckBoxCheckedChanged);
      manager.ApplyResources(this.mDirectionsCheckBox, "mDirectionsCheckBox");
      this.mDirectionsCheckBox.Name = "mDirectionsCheckBox";
      this.mDirectionsCheckBox.UseVisualStyleBackColor = true;
      this.mDirectionsCheckBox.CheckedChanged += new EventHandler(this.HandleMainElementCheckBoxCheckedChanged);
      manager.ApplyResources(this.mStatisticsCheckBox, "mStatisticsCheckBox");
      this.mStatisticsCheckBox.Name = "mStatisticsCheckBox";
      this.mStatisticsCheckBox.UseVisualStyleBackColor = true;
      this.mStatisticsCheckBox.CheckedChanged += new EventHandler(this.HandleMainElementCheckBoxCheckedChanged);
      manager.ApplyResources(this.mProfileCheckBox, "mProfileCheckBox");
      this.mProfileCheckBox.Name = "mProfileCheckBox";
      this.mProfileCheckBox.UseVisualStyleBackColor = true;
      this.mProfileCheckBox.CheckedChanged += new EventHandler(this.HandleMainElementCheckBoxCheckedChanged);
      this.mGeoCacheDetailsGroupBox.BackColor = SystemColors.Control;
      this.mGeoCacheDetailsGroupBox.Controls.Add(this.mHintsCheckBox);
      this.mGeoCacheDetailsGroupBox.Controls.Add(this.mLogsCheckBox);
      manager.ApplyResources(this.mGeoCacheDetailsGroupBox, "mGeoCacheDetailsGroupBox");
      Size size6 = new Size(200, 0);
      this.mGeoCacheDetailsGroupBox.MinimumSize = size6;
      this.mGeoCacheDetailsGroupBox.Name = "mGeoCacheDetailsGroupBox";
      this.mGeoCacheDetailsGroupBox.Visible = false;
      this.mGeoCacheDetailsGroupBox.TabStop = false;
      manager.ApplyResources(this.mHintsCheckBox, "mHintsCheckBox");
      this.mHintsCheckBox.Name = "mHintsCheckBox";
      this.mHintsCheckBox.UseVisualStyleBackColor = true;
      this.mHintsCheckBox.CheckedChanged += new EventHandler(this.HandleMainElementCheckBoxCheckedChanged);
      manager.ApplyResources(this.mLogsCheckBox, "mLogsCheckBox");
      this.mLogsCheckBox.Name = "mLogsCheckBox";
      this.mLogsCheckBox.UseVisualStyleBackColor = true;
      this.mLogsCheckBox.CheckedChanged += new EventHandler(this.HandleMainElementCheckBoxCheckedChanged);
      manager.ApplyResources(this.mTopTableLayout, "mTopTableLayout");
      this.mTopTableLayout.Controls.Add(panel3, 2, 3);
      this.mTopTableLayout.Controls.Add(box, 0, 3);
      this.mTopTableLayout.Controls.Add(this.mPageLayoutGroupBox, 0, 0);
      this.mTopTableLayout.Controls.Add(this.mPageOverlapMarginsGroupBox, 1, 1);
      this.mTopTableLayout.Controls.Add(box2, 0, 2);
      this.mTopTableLayout.Controls.Add(this.mMarginsGroupBox, 1, 2);
      this.mTopTableLayout.Controls.Add(this.mRouteDetailsGroupBox, 2, 2);
      this.mTopTableLayout.Controls.Add(box3, 1, 0);
      this.mTopTableLayout.Controls.Add(this.mMapDetailsGroupBox, 2, 0);
      this.mTopTableLayout.Name = "mTopTableLayout";
      manager.ApplyResources(this.mPageLayoutGroupBox, "mPageLayoutGroupBox");
      Size size7 = new Size(150, 100);
      this.mPageLayoutGroupBox.MinimumSize = size7;
      this.mPageLayoutGroupBox.Name = "mPageLayoutGroupBox";
      this.mTopTableLayout.SetRowSpan(this.mPageLayoutGroupBox, 2);
      this.mPageLayoutGroupBox.TabStop = false;
      manager.ApplyResources(this.mPageOverlapMarginsGroupBox, "mPageOverlapMarginsGroupBox");
      this.mPageOverlapMarginsGroupBox.Controls.Add(panel4);
      Size size8 = new Size(200, 0);
      this.mPageOverlapMarginsGroupBox.MinimumSize = size8;
      this.mPageOverlapMarginsGroupBox.Name = "mPageOverlapMarginsGroupBox";
      this.mPageOverlapMarginsGroupBox.TabStop = false;
      manager.ApplyResources(this.mMarginsGroupBox, "mMarginsGroupBox");
      this.mMarginsGroupBox.Controls.Add(panel2);
      Size size9 = new Size(200, 0);
      this.mMarginsGroupBox.MinimumSize = size9;
      this.mMarginsGroupBox.Name = "mMarginsGroupBox";
      this.mMarginsGroupBox.TabStop = false;
      manager.ApplyResources(this.mMapDetailsGroupBox, "mMapDetailsGroupBox");
      this.mMapDetailsGroupBox.Controls.Add(this.mFindResultsCheckBox);
      this.mMapDetailsGroupBox.Controls.Add(this.mGridCheckBox);
      this.mMapDetailsGroupBox.Controls.Add(this.mDeclinationCheckBox);
      this.mMapDetailsGroupBox.Controls.Add(this.mScaleCheckBox);
      this.mMapDetailsGroupBox.Controls.Add(this.mMiniMapCheckBox);
      this.mMapDetailsGroupBox.Controls.Add(this.mMapCheckBox);
      Size size10 = new Size(200, 0);
      this.mMapDetailsGroupBox.MinimumSize = size10;
      this.mMapDetailsGroupBox.Name = "mMapDetailsGroupBox";
      this.mTopTableLayout.SetRowSpan(this.mMapDetailsGroupBox, 2);
      this.mMapDetailsGroupBox.TabStop = false;
      manager.ApplyResources(this.mFindResultsCheckBox, "mFindResultsCheckBox");
      this.mFindResultsCheckBox.Name = "mFindResultsCheckBox";
      this.mFindResultsCheckBox.UseVisualStyleBackColor = true;
      manager.ApplyResources(this.mGridCheckBox, "mGridCheckBox");
      this.mGridCheckBox.Name = "mGridCheckBox";
      this.mGridCheckBox.UseVisualStyleBackColor = true;
      manager.ApplyResources(this.mDeclinationCheckBox, "mDeclinationCheckBox");
      this.mDeclinationCheckBox.Name = "mDeclinationCheckBox";
      this.mDeclinationCheckBox.UseVisualStyleBackColor = true;
      manager.ApplyResources(this.mScaleCheckBox, "mScaleCheckBox");
      this.mScaleCheckBox.Name = "mScaleCheckBox";
      this.mScaleCheckBox.UseVisualStyleBackColor = true;
      manager.ApplyResources(this.mMiniMapCheckBox, "mMiniMapCheckBox");
      this.mMiniMapCheckBox.Name = "mMiniMapCheckBox";
      this.mMiniMapCheckBox.UseVisualStyleBackColor = true;
      manager.ApplyResources(this.mMapCheckBox, "mMapCheckBox");
      this.mMapCheckBox.Name = "mMapCheckBox";
      this.mMapCheckBox.UseVisualStyleBackColor = true;
      this.mMapCheckBox.CheckedChanged += new EventHandler(this.HandleMapCheckBoxCheckedChanged);
      manager.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      base.Controls.Add(this.mTopTableLayout);
      base.Name = "PrintPageSetupForm_t";
      box.ResumeLayout(false);
      panel.ResumeLayout(false);
      panel.PerformLayout();
      panel3.ResumeLayout(false);
      box2.ResumeLayout(false);
      box2.PerformLayout();
      panel4.ResumeLayout(false);
      panel4.PerformLayout();
      panel2.ResumeLayout(false);
      panel2.PerformLayout();
      box3.ResumeLayout(false);
      box3.PerformLayout();
      this.mRouteDetailsGroupBox.ResumeLayout(false);
      this.mRouteDetailsGroupBox.PerformLayout();
      this.mGeoCacheDetailsGroupBox.ResumeLayout(false);
      this.mTopTableLayout.ResumeLayout(false);
      this.mTopTableLayout.PerformLayout();
      this.mPageOverlapMarginsGroupBox.ResumeLayout(false);
      this.mPageOverlapMarginsGroupBox.PerformLayout();
      this.mMarginsGroupBox.ResumeLayout(false);
      this.mMarginsGroupBox.PerformLayout();
      this.mMapDetailsGroupBox.ResumeLayout(false);
      this.mMapDetailsGroupBox.PerformLayout();
      base.ResumeLayout(false);
      base.PerformLayout();
    }

    /// <summary>
    /// The paper combos must already hold their items, because the paper size and source are
    /// selected by matching names.
    /// </summary>
    private void SetControlValues()
    {
      // The layout size is loaded first because EnableDisablePOMargins below reads it back from
      // the control.
      this.mMultiPageControl.CurrentSize = this.mProperties.PageLayout;
      this.mMultiPageControl.Enabled = this.mProperties.MultipageAllowed;
      // PageSettings margins are in hundredths of an inch, so scaling by 0.01 and rounding to two
      // places gives inches, e.g. 100 becomes 1.00.
      this.mMarginsLeft.Value = Convert.ToDecimal((double)Math.Round((double)(((double)this.mPageSettings.Margins.Left) * 0.01), 2));
      this.mMarginsRight.Value = Convert.ToDecimal((double)Math.Round((double)(((double)this.mPageSettings.Margins.Right) * 0.01), 2));
      this.mMarginsTop.Value = Convert.ToDecimal((double)Math.Round((double)(((double)this.mPageSettings.Margins.Top) * 0.01), 2));
      this.mMarginsBottom.Value = Convert.ToDecimal((double)Math.Round((double)(((double)this.mPageSettings.Margins.Bottom) * 0.01), 2));
      // Overlap margins are stored in the same hundredths of an inch as page margins, so 50
      // becomes 0.50.
      this.mPOMarginsLeft.Value = Convert.ToDecimal((double)Math.Round((double)(((double)this.mProperties.OverlapMargins.Left) * 0.01), 2));
      this.mPOMarginsRight.Value = Convert.ToDecimal((double)Math.Round((double)(((double)this.mProperties.OverlapMargins.Right) * 0.01), 2));
      this.mPOMarginsTop.Value = Convert.ToDecimal((double)Math.Round((double)(((double)this.mProperties.OverlapMargins.Top) * 0.01), 2));
      this.mPOMarginsBottom.Value = Convert.ToDecimal((double)Math.Round((double)(((double)this.mProperties.OverlapMargins.Bottom) * 0.01), 2));
      // This runs after CurrentSize is set, so the overlap boxes match the loaded layout.
      this.EnableDisablePOMargins();
      // Checking a unit radio raises HandleUnitsChanged. The boxes are only rescaled when the
      // radio disagrees with mDisplayMarginsInInches. The values loaded above are in inches, so
      // the flag is set to inches first and millimetres are then scaled from them.
      bool displayInInches = this.mDisplayMarginsInInches;
      this.mDisplayMarginsInInches = true;
      if (displayInInches)
      {
        this.mUnitsInches.Checked = true;
      }
      else
      {
        this.mUnitsMillimeters.Checked = true;
      }
      // This is called directly because setting Checked to the value it already has raises no
      // CheckedChanged. For example, if millimetres is already selected, the event stays silent,
      // and this call alone scales the inch values by 25.4. When the event did fire, the flag and
      // the radio already agree here, so nothing is scaled twice.
      this.RefreshMarginUnits();
      // Only one orientation radio is set; portrait is simply whatever is not landscape.
      if (this.mPageSettings.Landscape)
      {
        this.mLandscape.Checked = true;
      }
      else
      {
        this.mPortrait.Checked = true;
      }
      // PaperSize must be non-null here, because its PaperName is read for the lookup.
      this.SetPaperSizeCombo(this.mPageSettings.PaperSize);
      this.SetPaperSourceCombo(this.mPageSettings.PaperSource);
      this.SetMapOptionValues();
    }

    /// <summary>
    /// This is called only from HandleOkButtonClick once the limits check passes. It overwrites
    /// mProperties and mPageSettings directly, so Cancel leaves them as loaded.
    /// </summary>
    private void GetControlValues()
    {
      this.mProperties.PageLayout = this.mMultiPageControl.CurrentSize;
      // The unit flag tells the helper which unit the boxes currently hold. It must match what is
      // displayed, which RefreshMarginUnits keeps in step.
      this.mProperties.OverlapMargins.Left = Module1.GetMarginDisplayValue(this.mPOMarginsLeft, this.mDisplayMarginsInInches);
      this.mProperties.OverlapMargins.Right = Module1.GetMarginDisplayValue(this.mPOMarginsRight, this.mDisplayMarginsInInches);
      this.mProperties.OverlapMargins.Top = Module1.GetMarginDisplayValue(this.mPOMarginsTop, this.mDisplayMarginsInInches);
      this.mProperties.OverlapMargins.Bottom = Module1.GetMarginDisplayValue(this.mPOMarginsBottom, this.mDisplayMarginsInInches);
      this.mPageSettings.Margins.Left = Module1.GetMarginDisplayValue(this.mMarginsLeft, this.mDisplayMarginsInInches);
      this.mPageSettings.Margins.Right = Module1.GetMarginDisplayValue(this.mMarginsRight, this.mDisplayMarginsInInches);
      this.mPageSettings.Margins.Top = Module1.GetMarginDisplayValue(this.mMarginsTop, this.mDisplayMarginsInInches);
      this.mPageSettings.Margins.Bottom = Module1.GetMarginDisplayValue(this.mMarginsBottom, this.mDisplayMarginsInInches);
      // Portrait needs no separate read, since the two radios are exclusive within their group
      // box.
      this.mPageSettings.Landscape = this.mLandscape.Checked;
      // With no selection, "as" yields null here.
      this.mPageSettings.PaperSize = this.mPaperSizeCombo.SelectedItem as PaperSize;
      this.mPageSettings.PaperSource = this.mPaperSourceCombo.SelectedItem as PaperSource;
      this.GetMapOptionValues();
    }

    /// <summary>
    /// When the map is off, the sub-options are cleared and disabled, so GetMapOptionValues stores
    /// them as false. Turning it back on restores them from mProperties, not from their earlier
    /// on-screen state.
    /// </summary>
    private void SetMapCheckBoxes()
    {
      bool enabled = this.mMapCheckBox.Checked;
      if (enabled)
      {
        this.mDeclinationCheckBox.Checked = this.mProperties.ShowMagneticVariation;
        this.mScaleCheckBox.Checked = this.mProperties.ShowScale;
        this.mMiniMapCheckBox.Checked = this.mProperties.ShowMinimap;
        this.mGridCheckBox.Checked = this.mProperties.ShowGrid;
        this.mFindResultsCheckBox.Checked = this.mProperties.ShowFindResults;
      }
      else
      {
        this.mDeclinationCheckBox.Checked = false;
        this.mScaleCheckBox.Checked = false;
        this.mMiniMapCheckBox.Checked = false;
        this.mGridCheckBox.Checked = false;
        this.mFindResultsCheckBox.Checked = false;
      }
      this.mDeclinationCheckBox.Enabled = enabled;
      this.mScaleCheckBox.Enabled = enabled;
      this.mMiniMapCheckBox.Enabled = enabled;
      this.mGridCheckBox.Enabled = enabled;
      this.mFindResultsCheckBox.Enabled = enabled;
    }

    /// <summary>
    /// Hints and logs are stored even while their group box is hidden, so they keep whatever state
    /// they were given. The five map sub-options read false whenever the map box is off, because
    /// SetMapCheckBoxes clears them.
    /// </summary>
    private void GetMapOptionValues()
    {
      this.mProperties.ShowMagneticVariation = this.mDeclinationCheckBox.Checked;
      this.mProperties.ShowScale = this.mScaleCheckBox.Checked;
      this.mProperties.ShowMinimap = this.mMiniMapCheckBox.Checked;
      this.mProperties.ShowMap = this.mMapCheckBox.Checked;
      this.mProperties.ShowNotes = this.mNotesCheckBox.Checked;
      this.mProperties.ShowStatistics = this.mStatisticsCheckBox.Checked;
      this.mProperties.ShowDirections = this.mDirectionsCheckBox.Checked;
      this.mProperties.ShowProfile = this.mProfileCheckBox.Checked;
      this.mProperties.ShowHints = this.mHintsCheckBox.Checked;
      this.mProperties.ShowLogs = this.mLogsCheckBox.Checked;
      this.mProperties.ShowGrid = this.mGridCheckBox.Checked;
      this.mProperties.ShowFindResults = this.mFindResultsCheckBox.Checked;
    }

    /// <summary>
    /// The lookup tries the requested size, then the printer default's size, then the first entry.
    /// For example, a size this printer does not offer falls back to the default's name when the
    /// list has it.
    /// </summary>
    private void SetPaperSizeCombo(PaperSize aPaperSize)
    {
      int index = this.mPaperSizeCombo.FindStringExact(aPaperSize.PaperName);
      if (index != -1)
      {
        this.mPaperSizeCombo.SelectedIndex = index;
      }
      else
      {
        // mDefaultPageSettings must already be set, because its paper name is read here.
        index = this.mPaperSizeCombo.FindStringExact(this.mDefaultPageSettings.PaperSize.PaperName);
        if (index == -1)
        {
          // Fall back to the first entry, or to -1 (no selection) when the list is empty.
          index = (this.mPaperSizeCombo.Items.Count > 0) ? 0 : -1;
        }
        this.mPaperSizeCombo.SelectedIndex = index;
      }
    }

    /// <summary>
    /// This follows the same three-step fallback as SetPaperSizeCombo, matching by SourceName.
    /// </summary>
    private void SetPaperSourceCombo(PaperSource aPaperSource)
    {
      int index = this.mPaperSourceCombo.FindStringExact(aPaperSource.SourceName);
      if (index != -1)
      {
        this.mPaperSourceCombo.SelectedIndex = index;
      }
      else
      {
        index = this.mPaperSourceCombo.FindStringExact(this.mDefaultPageSettings.PaperSource.SourceName);
        if (index == -1)
        {
          index = (this.mPaperSourceCombo.Items.Count > 0) ? 0 : -1;
        }
        this.mPaperSourceCombo.SelectedIndex = index;
      }
    }

    /// <summary>
    /// The new PrinterSettings starts on the system default printer. Its page settings are captured
    /// first and kept as the fallback if the named printer is not valid. The clone keeps later
    /// edits off the printer's own defaults.
    /// </summary>
    private PageSettings GetDefaultPageSettings()
    {
      PrinterSettings settings = new PrinterSettings();
      PageSettings defaultPageSettings = settings.DefaultPageSettings;
      // Changing PrinterName switches which printer the settings describe. IsValid then tells
      // whether that name matched an installed printer.
      settings.PrinterName = this.mPrinterSettings.PrinterName;
      if (settings.IsValid)
      {
        defaultPageSettings = settings.DefaultPageSettings;
      }
      return (defaultPageSettings.Clone() as PageSettings);
    }

    /// <summary>
    /// Setting one unit radio unchecks the other, so CheckedChanged fires twice per switch.
    /// Comparing each radio with mDisplayMarginsInInches makes the values scale only once, since
    /// the flag flips before scaling. 0.03937 is about 1/25.4: 10 mm becomes 0.3937 in, and 1 in
    /// becomes 25.4 mm.
    /// </summary>
    private void RefreshMarginUnits()
    {
      // The two factors are not exact inverses: 25.4 mm times 0.03937 gives 0.999998 in, so each
      // switch can move a value slightly.
      if (this.mUnitsInches.Checked && !this.mDisplayMarginsInInches)
      {
        this.mDisplayMarginsInInches = true;
        Module1.ScaleMarginValues(this.mPOMarginsLeft, 0.03937);
        Module1.ScaleMarginValues(this.mPOMarginsRight, 0.03937);
        Module1.ScaleMarginValues(this.mPOMarginsTop, 0.03937);
        Module1.ScaleMarginValues(this.mPOMarginsBottom, 0.03937);
        Module1.ScaleMarginValues(this.mMarginsLeft, 0.03937);
        Module1.ScaleMarginValues(this.mMarginsRight, 0.03937);
        Module1.ScaleMarginValues(this.mMarginsTop, 0.03937);
        Module1.ScaleMarginValues(this.mMarginsBottom, 0.03937);
        this.SetMarginDescriptors();
      }
      else if (this.mUnitsMillimeters.Checked && this.mDisplayMarginsInInches)
      {
        this.mDisplayMarginsInInches = false;
        Module1.ScaleMarginValues(this.mPOMarginsLeft, 25.4);
        Module1.ScaleMarginValues(this.mPOMarginsRight, 25.4);
        Module1.ScaleMarginValues(this.mPOMarginsTop, 25.4);
        Module1.ScaleMarginValues(this.mPOMarginsBottom, 25.4);
        Module1.ScaleMarginValues(this.mMarginsLeft, 25.4);
        Module1.ScaleMarginValues(this.mMarginsRight, 25.4);
        Module1.ScaleMarginValues(this.mMarginsTop, 25.4);
        Module1.ScaleMarginValues(this.mMarginsBottom, 25.4);
        this.SetMarginDescriptors();
      }
    }

    /// <summary>
    /// This runs after loading and on every layout change, so the overlap boxes follow the page
    /// grid. A 2×1 layout enables them and a 1×1 layout disables them.
    /// </summary>
    private void EnableDisablePOMargins()
    {
      Size currentSize = this.mMultiPageControl.CurrentSize;
      // Overlap margins only apply when the layout spans more than one page in either direction. A
      // 1×1 layout disables them.
      bool flag = (currentSize.Width > 1) || (currentSize.Height > 1);
      this.mPOMarginsLeft.Enabled = flag;
      this.mPOMarginsRight.Enabled = flag;
      this.mPOMarginsTop.Enabled = flag;
      this.mPOMarginsBottom.Enabled = flag;
    }

    private void HandleOkButtonClick(object sender, EventArgs e)
    {
      // The OK button carries DialogResult.OK, which would close the form. Resetting the result to
      // None keeps the dialog open, and mProperties and mPageSettings are written only when the
      // limits pass.
      bool flag = this.CheckPageSizeLimits();
      if (flag)
      {
        this.GetControlValues();
      }
      else
      {
        this.DialogResult = DialogResult.None;
      }
    }

    /// <summary>
    /// Every toggle of the map box goes through SetMapCheckBoxes, including the forced check in
    /// HandleMainElementCheckBoxCheckedChanged.
    /// </summary>
    private void HandleMapCheckBoxCheckedChanged(object A_0, EventArgs A_1)
    {
      this.SetMapCheckBoxes();
    }

    private void HandleMainElementCheckBoxCheckedChanged(object sender, EventArgs e)
    {
      // When no route detail is chosen and there is no geocache, the map is forced on and locked,
      // so at least one element stays selected.
      if ((((!this.mDirectionsCheckBox.Checked && !this.mStatisticsCheckBox.Checked) && (!this.mNotesCheckBox.Checked && !this.mProfileCheckBox.Checked)) && !this.mProperties.GeocachePresent))
      {
        // Checking the map raises HandleMapCheckBoxCheckedChanged, which reloads the map
        // sub-options from mProperties.
        this.mMapCheckBox.Checked = true;
        // Disabling the box stops the user from unchecking the only element left selected.
        this.mMapCheckBox.Enabled = false;
      }
      else
      {
        // As soon as any route detail is chosen or a geocache is present, the map may be turned
        // off again. It stays checked until the user changes it.
        this.mMapCheckBox.Enabled = true;
      }
    }

    /// <summary>
    /// Both unit radios share this handler, so it runs for the radio being checked and for the one
    /// being unchecked.
    /// </summary>
    private void HandleUnitsChanged(object A_0, EventArgs A_1)
    {
      this.RefreshMarginUnits();
    }

    /// <summary>
    /// The overlap boxes are kept in step with the layout size chosen in mMultiPageControl.
    /// </summary>
    private void HandlePageLayoutChanged()
    {
      this.EnableDisablePOMargins();
    }


    private void DisposeComponents()
    {
      // This is null when the designer added no components.
      IContainer components = this.components;
      if (components != null)
      {
        components.Dispose();
      }
    }


    private IContainer components;
    private Button mOkButton;
    private Button mCancelButton;
    private System.Windows.Forms.RadioButton mLandscape;
    private System.Windows.Forms.RadioButton mPortrait;
    private System.Windows.Forms.RadioButton mUnitsMillimeters;
    private System.Windows.Forms.RadioButton mUnitsInches;
    private ComboBox mPaperSizeCombo;
    private ComboBox mPaperSourceCombo;
    private NumericTextBox_t mMarginsLeft;
    private NumericTextBox_t mMarginsTop;
    private NumericTextBox_t mMarginsRight;
    private NumericTextBox_t mMarginsBottom;
    private NumericTextBox_t mPOMarginsLeft;
    private NumericTextBox_t mPOMarginsTop;
    private NumericTextBox_t mPOMarginsRight;
    private NumericTextBox_t mPOMarginsBottom;
    private System.Windows.Forms.GroupBox mPageLayoutGroupBox;
    private System.Windows.Forms.CheckBox mNotesCheckBox;
    private System.Windows.Forms.CheckBox mDirectionsCheckBox;
    private System.Windows.Forms.CheckBox mStatisticsCheckBox;
    private System.Windows.Forms.CheckBox mProfileCheckBox;
    private System.Windows.Forms.GroupBox mMapDetailsGroupBox;
    private System.Windows.Forms.CheckBox mGridCheckBox;
    private System.Windows.Forms.CheckBox mFindResultsCheckBox;
    private System.Windows.Forms.CheckBox mDeclinationCheckBox;
    private System.Windows.Forms.CheckBox mScaleCheckBox;
    private System.Windows.Forms.CheckBox mMiniMapCheckBox;
    private System.Windows.Forms.CheckBox mMapCheckBox;
    private System.Windows.Forms.GroupBox mMarginsGroupBox;
    private System.Windows.Forms.GroupBox mPageOverlapMarginsGroupBox;
    private System.Windows.Forms.GroupBox mRouteDetailsGroupBox;
    private System.Windows.Forms.GroupBox mGeoCacheDetailsGroupBox;
    private System.Windows.Forms.CheckBox mHintsCheckBox;
    private System.Windows.Forms.CheckBox mLogsCheckBox;
    private System.Windows.Forms.TableLayoutPanel mTopTableLayout;
    private PrintSetupController_t mController;
    private PrintMultiPageControl_t mMultiPageControl;
    private PrintProperties_t mProperties;
    /// <summary>
    /// Its PrinterName selects which printer's defaults GetDefaultPageSettings returns.
    /// </summary>
    private PrinterSettings mPrinterSettings;
    /// <summary>
    /// The dialog edits this object in place: margins, orientation and paper are written straight
    /// into it on OK.
    /// </summary>
    private PageSettings mPageSettings;
    /// <summary>
    /// This is the fallback source of paper size and source names for the two combos.
    /// </summary>
    private PageSettings mDefaultPageSettings;
    /// <summary>
    /// True while the margin boxes hold inches. GetControlValues passes it to the conversion
    /// helper, and its value before loading picks which unit radio is checked.
    /// </summary>
    private bool mDisplayMarginsInInches;
    private string mMarginsGroupBoxText;
    private string mPageOverlapMarginsGroupBoxText;
  }
}
