/*
 * A dialog for editing five road-class driving speeds. The speeds are held in km/h in mSpeedList,
 * one per spin box in mControlList at the same index, and are shown in mph when the distance units
 * are not metric. When the units option changes, the boxes are read back in the old units, then
 * reloaded in the new ones. The speeds are written back on close only when the dialog ends with OK
 * and something counts as modified.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using measurement;

namespace bc
{
	internal partial class DrivingSpeedsForm_t : BaseAppForm_t
	{
		/// <summary>
		/// Set by any spin box change while Register's handlers are attached, and by Reset.
		/// SetControlValues keeps it unchanged.
		/// </summary>
		private bool mModified;

		private DistUnitsTypes_t mDistUnits;

		private UnitsOptionsBroadcastIntf_t mUnitsOptionsBroadcaster;

		private IList<double> mSpeedList;

		private IList<NumericUpDown> mControlList;

		private IContainer components;

		private NumericUpDown mInterstateUpDown;

		private NumericUpDown mMajorUpDown;

		private NumericUpDown mOtherUpDown;

		private NumericUpDown mCollectorUpDown;

		private NumericUpDown mResidentialUpDown;

		private Label mInterstateUnits;

		private Label mMajorUnits;

		private Label mOtherUnits;

		private Label mCollectorUnits;

		private Label mResidentialUnits;

		private Button mReset;

		private ToolTip mToolTip;

		public bool UserModified()
		{
			return mModified;
		}

		/// <summary>
		/// Every spin box gets the range 1 to 1000 and starts at 1. The ValueChanged handlers are
		/// attached only by Register, not here.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(DrivingSpeedsForm_t));
			mInterstateUpDown = new NumericUpDown();
			mMajorUpDown = new NumericUpDown();
			mOtherUpDown = new NumericUpDown();
			mCollectorUpDown = new NumericUpDown();
			mResidentialUpDown = new NumericUpDown();
			mInterstateUnits = new Label();
			mMajorUnits = new Label();
			mOtherUnits = new Label();
			mCollectorUnits = new Label();
			mResidentialUnits = new Label();
			mReset = new Button();
			mToolTip = new ToolTip(components);
			TableLayoutPanel theTable = new TableLayoutPanel();
			Label theInterstateLabel = new Label();
			Label theMajorLabel = new Label();
			Label theOtherLabel = new Label();
			Label theCollectorLabel = new Label();
			Label theResidentialLabel = new Label();
			Button theClose = new Button();
			theTable.SuspendLayout();
			mInterstateUpDown.BeginInit();
			mMajorUpDown.BeginInit();
			mOtherUpDown.BeginInit();
			mCollectorUpDown.BeginInit();
			mResidentialUpDown.BeginInit();
			SuspendLayout();
			componentResourceManager.ApplyResources(theTable, "theTable");
			theTable.Controls.Add(theInterstateLabel, 0, 0);
			theTable.Controls.Add(theMajorLabel, 0, 1);
			theTable.Controls.Add(theOtherLabel, 0, 2);
			theTable.Controls.Add(theCollectorLabel, 0, 3);
			theTable.Controls.Add(theResidentialLabel, 0, 4);
			theTable.Controls.Add(mInterstateUpDown, 1, 0);
			theTable.Controls.Add(mMajorUpDown, 1, 1);
			theTable.Controls.Add(mOtherUpDown, 1, 2);
			theTable.Controls.Add(mCollectorUpDown, 1, 3);
			theTable.Controls.Add(mResidentialUpDown, 1, 4);
			theTable.Controls.Add(mInterstateUnits, 2, 0);
			theTable.Controls.Add(mMajorUnits, 2, 1);
			theTable.Controls.Add(mOtherUnits, 2, 2);
			theTable.Controls.Add(mCollectorUnits, 2, 3);
			theTable.Controls.Add(mResidentialUnits, 2, 4);
			theTable.Controls.Add(mReset, 0, 5);
			theTable.Controls.Add(theClose, 1, 5);
			theTable.Name = "theTable";
			componentResourceManager.ApplyResources(theInterstateLabel, "theInterstateLabel");
			theInterstateLabel.Name = "theInterstateLabel";
			componentResourceManager.ApplyResources(theMajorLabel, "theMajorLabel");
			theMajorLabel.Name = "theMajorLabel";
			componentResourceManager.ApplyResources(theOtherLabel, "theOtherLabel");
			theOtherLabel.Name = "theOtherLabel";
			componentResourceManager.ApplyResources(theCollectorLabel, "theCollectorLabel");
			theCollectorLabel.Name = "theCollectorLabel";
			componentResourceManager.ApplyResources(theResidentialLabel, "theResidentialLabel");
			theResidentialLabel.Name = "theResidentialLabel";
			componentResourceManager.ApplyResources(mInterstateUpDown, "mInterstateUpDown");
			mInterstateUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			mInterstateUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			mInterstateUpDown.Name = "mInterstateUpDown";
			mToolTip.SetToolTip(mInterstateUpDown, componentResourceManager.GetString("mInterstateUpDown.ToolTip"));
			mInterstateUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
			componentResourceManager.ApplyResources(mMajorUpDown, "mMajorUpDown");
			mMajorUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			mMajorUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			mMajorUpDown.Name = "mMajorUpDown";
			mToolTip.SetToolTip(mMajorUpDown, componentResourceManager.GetString("mMajorUpDown.ToolTip"));
			mMajorUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
			componentResourceManager.ApplyResources(mOtherUpDown, "mOtherUpDown");
			mOtherUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			mOtherUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			mOtherUpDown.Name = "mOtherUpDown";
			mToolTip.SetToolTip(mOtherUpDown, componentResourceManager.GetString("mOtherUpDown.ToolTip"));
			mOtherUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
			componentResourceManager.ApplyResources(mCollectorUpDown, "mCollectorUpDown");
			mCollectorUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			mCollectorUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			mCollectorUpDown.Name = "mCollectorUpDown";
			mToolTip.SetToolTip(mCollectorUpDown, componentResourceManager.GetString("mCollectorUpDown.ToolTip"));
			mCollectorUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
			componentResourceManager.ApplyResources(mResidentialUpDown, "mResidentialUpDown");
			mResidentialUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
			mResidentialUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			mResidentialUpDown.Name = "mResidentialUpDown";
			mToolTip.SetToolTip(mResidentialUpDown, componentResourceManager.GetString("mResidentialUpDown.ToolTip"));
			mResidentialUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
			componentResourceManager.ApplyResources(mInterstateUnits, "mInterstateUnits");
			mInterstateUnits.Name = "mInterstateUnits";
			componentResourceManager.ApplyResources(mMajorUnits, "mMajorUnits");
			mMajorUnits.Name = "mMajorUnits";
			componentResourceManager.ApplyResources(mOtherUnits, "mOtherUnits");
			mOtherUnits.Name = "mOtherUnits";
			componentResourceManager.ApplyResources(mCollectorUnits, "mCollectorUnits");
			mCollectorUnits.Name = "mCollectorUnits";
			componentResourceManager.ApplyResources(mResidentialUnits, "mResidentialUnits");
			mResidentialUnits.Name = "mResidentialUnits";
			componentResourceManager.ApplyResources(mReset, "mReset");
			mReset.Name = "mReset";
			mToolTip.SetToolTip(mReset, componentResourceManager.GetString("mReset.ToolTip"));
			mReset.UseVisualStyleBackColor = true;
			mReset.Click += new EventHandler(HandleResetClicked);
			componentResourceManager.ApplyResources(theClose, "theClose");
			theTable.SetColumnSpan(theClose, 2);
			theClose.DialogResult = DialogResult.OK;
			theClose.Name = "theClose";
			theClose.UseVisualStyleBackColor = true;
			AcceptButton = theClose;
			componentResourceManager.ApplyResources(this, "$this");
			Controls.Add(theTable);
			Name = "DrivingSpeedsForm_t";
			FormClosing += new FormClosingEventHandler(HandleFormClosing);
			theTable.ResumeLayout(false);
			theTable.PerformLayout();
			mInterstateUpDown.EndInit();
			mMajorUpDown.EndInit();
			mOtherUpDown.EndInit();
			mCollectorUpDown.EndInit();
			mResidentialUpDown.EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		private void HandleFormClosing(object sender, FormClosingEventArgs e)
		{
			// Cancelling, or closing with no change, leaves mSpeedList as it was loaded.
			if (DialogResult == DialogResult.OK && mModified)
			{
				GetControlValues();
			}
		}

		private void HandleSpeedChanged(object sender, EventArgs e)
		{
			mModified = true;
		}

		private void HandleUnitsOptionChanged(AreaUnits_t aAreaUnits, DepthUnits_t aDepthUnits, DistUnitsTypes_t aDistUnits, ElevationUnits_t aElevationUnits, LiquidVolumeUnits_t aVolumeUnits, TemperatureUnits_t aTempUnits, WeightUnitsTypes_t aWeightUnits, PressureUnits_t aPressureUnits)
		{
			// The boxes are read with the old units before mDistUnits changes. Otherwise a shown
			// 62 mph would be taken as 62 km/h.
			GetControlValues();
			mDistUnits = aDistUnits;
			SetControlValues();
			UpdateUnitLabels();
		}

		/// <summary>
		/// The speeds are kept in km/h and shown in the distance units chosen: km/h for metric, mph
		/// for statute.
		/// </summary>
		private const double kKphPerMph = 1.609344;

		private double ToDisplay(double aKph)
		{
			// Example: 100 km/h in statute units gives 100 / 1.609344 ≈ 62.14 mph.
			return mDistUnits == DistUnitsTypes_t.eMetric ? aKph : aKph / kKphPerMph;
		}

		private double ToKph(double aDisplayed)
		{
			return mDistUnits == DistUnitsTypes_t.eMetric ? aDisplayed : aDisplayed * kKphPerMph;
		}

		/// <summary>
		/// Each spin box's value, in the shown units, back into its speed.
		/// </summary>
		private void GetControlValues()
		{
			// Stops at the shorter list, so a size mismatch leaves the extra entries untouched.
			for (int i = 0; i < mControlList.Count && i < mSpeedList.Count; i++)
			{
				// The read-back carries the display rounding: 62 mph becomes 62 × 1.609344 ≈ 99.78
				// km/h.
				mSpeedList[i] = ToKph((double)mControlList[i].Value);
			}
		}

		/// <summary>
		/// Each speed into its spin box in the shown units, rounded and kept within the box's range;
		/// loading does not count as a user change.
		/// </summary>
		private void SetControlValues()
		{
			// Setting Value can raise ValueChanged and so set mModified, so the flag is saved here
			// and restored after the loop.
			bool vModified = mModified;
			for (int i = 0; i < mControlList.Count && i < mSpeedList.Count; i++)
			{
				NumericUpDown vControl = mControlList[i];
				// Math.Round rounds halves to even. Example: 62.14 becomes 62, and a result of 0
				// is lifted to the box minimum of 1.
				decimal vValue = (decimal)Math.Round(ToDisplay(mSpeedList[i]));
				vControl.Value = Math.Max(vControl.Minimum, Math.Min(vControl.Maximum, vValue));
			}
			mModified = vModified;
		}

		private void UpdateUnitLabels()
		{
			string vUnits = mDistUnits == DistUnitsTypes_t.eMetric ? "km/h" : "mph";
			mInterstateUnits.Text = vUnits;
			mMajorUnits.Text = vUnits;
			mOtherUnits.Text = vUnits;
			mCollectorUnits.Text = vUnits;
			mResidentialUnits.Text = vUnits;
		}

		/// <summary>
		/// The routing engine's default speeds replace the shown ones; that counts as a change.
		/// </summary>
		private void HandleResetClicked(object sender, EventArgs e)
		{
			IList<double> vDefaults = Module1.GetDefaultDrivingSpeeds();
			for (int i = 0; i < vDefaults.Count && i < mSpeedList.Count; i++)
			{
				mSpeedList[i] = vDefaults[i];
			}
			SetControlValues();
			// Set after SetControlValues, because that method restores the flag to its earlier
			// value.
			mModified = true;
		}

		private void ReleaseResources()
		{
			// Detaches the speed and units handlers before the components are disposed.
			Unregister();
			if (mUnitsOptionsBroadcaster != null)
			{
				mUnitsOptionsBroadcaster.UnitsOptionsChanged -= new UnitsOptionsChangedHandler_t(HandleUnitsOptionChanged);
			}
			if (components != null)
			{
				components.Dispose();
			}
		}

		private void Register()
		{
			mInterstateUpDown.ValueChanged += new EventHandler(HandleSpeedChanged);
			mMajorUpDown.ValueChanged += new EventHandler(HandleSpeedChanged);
			mOtherUpDown.ValueChanged += new EventHandler(HandleSpeedChanged);
			mCollectorUpDown.ValueChanged += new EventHandler(HandleSpeedChanged);
			mResidentialUpDown.ValueChanged += new EventHandler(HandleSpeedChanged);
		}

		private void Unregister()
		{
			mInterstateUpDown.ValueChanged -= new EventHandler(HandleSpeedChanged);
			mMajorUpDown.ValueChanged -= new EventHandler(HandleSpeedChanged);
			mOtherUpDown.ValueChanged -= new EventHandler(HandleSpeedChanged);
			mCollectorUpDown.ValueChanged -= new EventHandler(HandleSpeedChanged);
			mResidentialUpDown.ValueChanged -= new EventHandler(HandleSpeedChanged);
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			// The resources are released first, and the finally block makes the base disposal run
			// even if that release throws.
			if (disposing)
			{
				try
				{
					ReleaseResources();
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
	}
}
