using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace bc
{
	internal partial class PrintPageSetupForm_t
	{
		/// <summary>
		/// Edits the print setup's page settings and properties in place; they are written only when
		/// OK passes the page size check.
		/// </summary>
		public PrintPageSetupForm_t(Form aOwner, PrintSetupController_t aController)
			: base(aOwner)
		{
			mController = aController;
			mProperties = aController.Properties;
			mPrinterSettings = mProperties.PrinterSettings;
			mPageSettings = mProperties.PageSettings;
			mDefaultPageSettings = GetDefaultPageSettings();
			mDisplayMarginsInInches = true;
			InitializeComponent();
			mMarginsGroupBoxText = mMarginsGroupBox.Text;
			mPageOverlapMarginsGroupBoxText = mPageOverlapMarginsGroupBox.Text;
			foreach (PaperSize vPaperSize in mPrinterSettings.PaperSizes)
			{
				mPaperSizeCombo.Items.Add(vPaperSize);
			}
			mPaperSizeCombo.DisplayMember = "PaperName";
			foreach (PaperSource vPaperSource in mPrinterSettings.PaperSources)
			{
				mPaperSourceCombo.Items.Add(vPaperSource);
			}
			mPaperSourceCombo.DisplayMember = "SourceName";
			SetControlValues();
			SetMarginDescriptors();
			mMultiPageControl.PageLayoutChanged += HandlePageLayoutChanged;
		}

		/// <summary>Shows the margin unit in the margin group boxes' titles.</summary>
		private void SetMarginDescriptors()
		{
			string vUnit = mDisplayMarginsInInches ? " (in)" : " (mm)";
			mMarginsGroupBox.Text = mMarginsGroupBoxText + vUnit;
			mPageOverlapMarginsGroupBox.Text = mPageOverlapMarginsGroupBoxText + vUnit;
		}

		/// <summary>Sets the element check boxes from the properties; elements the job lacks stay off.</summary>
		private void SetMapOptionValues()
		{
			mNotesCheckBox.Checked = mProperties.ShowNotes;
			mDirectionsCheckBox.Checked = mProperties.ShowDirections;
			mStatisticsCheckBox.Checked = mProperties.ShowStatistics;
			mProfileCheckBox.Checked = mProperties.ShowProfile && mProperties.CanProfileBeShown;
			mProfileCheckBox.Enabled = mProperties.CanProfileBeShown;
			mHintsCheckBox.Checked = mProperties.ShowHints;
			mLogsCheckBox.Checked = mProperties.ShowLogs && mProperties.AreLogsPresent;
			mLogsCheckBox.Enabled = mProperties.AreLogsPresent;
			mGeoCacheDetailsGroupBox.Enabled = mProperties.GeocachePresent;
			mMapCheckBox.Checked = mProperties.ShowMap;
			SetMapCheckBoxes();
			HandleMainElementCheckBoxCheckedChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// The margins must leave room to print on the chosen paper, and the overlap must leave
		/// some of each page's own map; otherwise the user is told and the values stay.
		/// </summary>
		private bool CheckPageSizeLimits()
		{
			PaperSize vPaperSize = mPaperSizeCombo.SelectedItem as PaperSize ?? mPageSettings.PaperSize;
			int vWidth = mLandscape.Checked ? vPaperSize.Height : vPaperSize.Width;
			int vHeight = mLandscape.Checked ? vPaperSize.Width : vPaperSize.Height;
			int vPrintWidth = vWidth - Module1.GetMarginDisplayValue(mMarginsLeft, mDisplayMarginsInInches) - Module1.GetMarginDisplayValue(mMarginsRight, mDisplayMarginsInInches);
			int vPrintHeight = vHeight - Module1.GetMarginDisplayValue(mMarginsTop, mDisplayMarginsInInches) - Module1.GetMarginDisplayValue(mMarginsBottom, mDisplayMarginsInInches);
			int vOverlapWidth = Module1.GetMarginDisplayValue(mPOMarginsLeft, mDisplayMarginsInInches) + Module1.GetMarginDisplayValue(mPOMarginsRight, mDisplayMarginsInInches);
			int vOverlapHeight = Module1.GetMarginDisplayValue(mPOMarginsTop, mDisplayMarginsInInches) + Module1.GetMarginDisplayValue(mPOMarginsBottom, mDisplayMarginsInInches);
			if (vPrintWidth > 0 && vPrintHeight > 0 && vOverlapWidth < vPrintWidth && vOverlapHeight < vPrintHeight)
			{
				return true;
			}
			MessageBox.Show(this, mMarginsGroupBoxText, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return false;
		}
	}
}
