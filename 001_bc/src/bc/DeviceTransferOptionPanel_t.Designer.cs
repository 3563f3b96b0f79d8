#pragma warning disable
namespace bc
{
	using System;
	using System.Windows.Forms;

	internal partial class DeviceTransferOptionPanel_t : OptionPanel_t
	{
		public override void UpdateAppOptions(ApplicationOptions_t aOptions, System.ComponentModel.CancelEventArgs e)
		{
			if (mController.HasChanges())
			{
				mController.SaveSettings();
			}
		}

		private void InitializeComponent()
		{
			mDeviceCombo = new System.Windows.Forms.ComboBox();
			mRouteTransferGroup = new System.Windows.Forms.GroupBox();
			mRouteStripShapingPointsCheckbox = new System.Windows.Forms.CheckBox();
			mRouteSendOriginalRouteCheckbox = new System.Windows.Forms.CheckBox();
			mRouteAlwaysMatchRouteToDeviceMapCheckbox = new System.Windows.Forms.CheckBox();
			mTrackTransferGroup = new System.Windows.Forms.GroupBox();
			mTrackRemoveIntermediatePointsCheckBox = new System.Windows.Forms.CheckBox();
			mTrackMaxPointsLayout = new System.Windows.Forms.TableLayoutPanel();
			mMaxTrackPointsLabel = new System.Windows.Forms.Label();
			mApplyToAllButton = new System.Windows.Forms.Button();
			mMaxTrackPoints = new bc.NumericTextBox_t();
			TableLayoutPanel theMainLayout = new TableLayoutPanel();
			TableLayoutPanel theRouteLayout = new TableLayoutPanel();
			TableLayoutPanel theTrackTransferLayout = new TableLayoutPanel();
			theMainLayout.SuspendLayout();
			mRouteTransferGroup.SuspendLayout();
			theRouteLayout.SuspendLayout();
			mTrackTransferGroup.SuspendLayout();
			theTrackTransferLayout.SuspendLayout();
			mTrackMaxPointsLayout.SuspendLayout();
			this.SuspendLayout();
			// theMainLayout
			theMainLayout.AutoSize = true;
			theMainLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			theMainLayout.ColumnCount = 1;
			theMainLayout.ColumnStyles.Add(new ColumnStyle());
			theMainLayout.Controls.Add(mDeviceCombo, 0, 0);
			theMainLayout.Controls.Add(mRouteTransferGroup, 0, 1);
			theMainLayout.Controls.Add(mTrackTransferGroup, 0, 2);
			theMainLayout.Controls.Add(mApplyToAllButton, 0, 3);
			theMainLayout.Dock = DockStyle.Top;
			theMainLayout.Location = new System.Drawing.Point(0, 0);
			theMainLayout.Name = "theMainLayout";
			theMainLayout.RowCount = 4;
			theMainLayout.RowStyles.Add(new RowStyle());
			theMainLayout.RowStyles.Add(new RowStyle());
			theMainLayout.RowStyles.Add(new RowStyle());
			theMainLayout.RowStyles.Add(new RowStyle());
			theMainLayout.Size = new System.Drawing.Size(395, 251);
			theMainLayout.TabIndex = 0;
			// mDeviceCombo
			mDeviceCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			mDeviceCombo.FormattingEnabled = true;
			mDeviceCombo.Location = new System.Drawing.Point(6, 3);
			mDeviceCombo.Margin = new Padding(6, 3, 3, 3);
			mDeviceCombo.Name = "mDeviceCombo";
			mDeviceCombo.Size = new System.Drawing.Size(182, 21);
			mDeviceCombo.TabIndex = 0;
			// mRouteTransferGroup
			mRouteTransferGroup.AutoSize = true;
			mRouteTransferGroup.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			mRouteTransferGroup.Controls.Add(theRouteLayout);
			mRouteTransferGroup.Dock = DockStyle.Top;
			mRouteTransferGroup.Location = new System.Drawing.Point(3, 35);
			mRouteTransferGroup.Margin = new Padding(3, 8, 3, 3);
			mRouteTransferGroup.Name = "mRouteTransferGroup";
			mRouteTransferGroup.Size = new System.Drawing.Size(389, 85);
			mRouteTransferGroup.TabIndex = 1;
			mRouteTransferGroup.TabStop = false;
			mRouteTransferGroup.Text = "##Transferring Routes##";
			// theRouteLayout
			theRouteLayout.AutoSize = true;
			theRouteLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			theRouteLayout.ColumnCount = 1;
			theRouteLayout.ColumnStyles.Add(new ColumnStyle());
			theRouteLayout.Controls.Add(mRouteStripShapingPointsCheckbox, 0, 0);
			theRouteLayout.Controls.Add(mRouteSendOriginalRouteCheckbox, 0, 1);
			theRouteLayout.Controls.Add(mRouteAlwaysMatchRouteToDeviceMapCheckbox, 0, 2);
			theRouteLayout.Dock = DockStyle.Top;
			theRouteLayout.Location = new System.Drawing.Point(3, 16);
			theRouteLayout.Name = "theRouteLayout";
			theRouteLayout.RowCount = 3;
			theRouteLayout.RowStyles.Add(new RowStyle());
			theRouteLayout.RowStyles.Add(new RowStyle());
			theRouteLayout.RowStyles.Add(new RowStyle());
			theRouteLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			theRouteLayout.Size = new System.Drawing.Size(383, 66);
			theRouteLayout.TabIndex = 0;
			// mRouteStripShapingPointsCheckbox
			mRouteStripShapingPointsCheckbox.AutoSize = true;
			mRouteStripShapingPointsCheckbox.Location = new System.Drawing.Point(3, 3);
			mRouteStripShapingPointsCheckbox.Name = "mRouteStripShapingPointsCheckbox";
			mRouteStripShapingPointsCheckbox.Size = new System.Drawing.Size(304, 17);
			mRouteStripShapingPointsCheckbox.TabIndex = 0;
			mRouteStripShapingPointsCheckbox.Text = "##Strip shaping points from routes on transfer to device.##";
			mRouteStripShapingPointsCheckbox.UseVisualStyleBackColor = true;
			// mRouteSendOriginalRouteCheckbox
			mRouteSendOriginalRouteCheckbox.AutoSize = true;
			mRouteSendOriginalRouteCheckbox.Location = new System.Drawing.Point(16, 23);
			mRouteSendOriginalRouteCheckbox.Margin = new Padding(16, 0, 3, 3);
			mRouteSendOriginalRouteCheckbox.Name = "mRouteSendOriginalRouteCheckbox";
			mRouteSendOriginalRouteCheckbox.Size = new System.Drawing.Size(346, 17);
			mRouteSendOriginalRouteCheckbox.TabIndex = 1;
			mRouteSendOriginalRouteCheckbox.Text = "##Also send the original route, in case I want to recalculate later.##";
			mRouteSendOriginalRouteCheckbox.UseVisualStyleBackColor = true;
			// mRouteAlwaysMatchRouteToDeviceMapCheckbox
			mRouteAlwaysMatchRouteToDeviceMapCheckbox.AutoSize = true;
			mRouteAlwaysMatchRouteToDeviceMapCheckbox.Location = new System.Drawing.Point(3, 46);
			mRouteAlwaysMatchRouteToDeviceMapCheckbox.Name = "mRouteAlwaysMatchRouteToDeviceMapCheckbox";
			mRouteAlwaysMatchRouteToDeviceMapCheckbox.Size = new System.Drawing.Size(370, 17);
			mRouteAlwaysMatchRouteToDeviceMapCheckbox.TabIndex = 2;
			mRouteAlwaysMatchRouteToDeviceMapCheckbox.Text = "##Always match the route to the map on my device when transferring.##";
			mRouteAlwaysMatchRouteToDeviceMapCheckbox.UseVisualStyleBackColor = true;
			// mTrackTransferGroup
			mTrackTransferGroup.AutoSize = true;
			mTrackTransferGroup.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			mTrackTransferGroup.Controls.Add(theTrackTransferLayout);
			mTrackTransferGroup.Dock = DockStyle.Top;
			mTrackTransferGroup.Location = new System.Drawing.Point(3, 126);
			mTrackTransferGroup.Name = "mTrackTransferGroup";
			mTrackTransferGroup.Size = new System.Drawing.Size(389, 80);
			mTrackTransferGroup.TabIndex = 2;
			mTrackTransferGroup.TabStop = false;
			mTrackTransferGroup.Text = "##Transferring Tracks##";
			// theTrackTransferLayout
			theTrackTransferLayout.AutoSize = true;
			theTrackTransferLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			theTrackTransferLayout.ColumnCount = 1;
			theTrackTransferLayout.ColumnStyles.Add(new ColumnStyle());
			theTrackTransferLayout.Controls.Add(mTrackRemoveIntermediatePointsCheckBox, 0, 0);
			theTrackTransferLayout.Controls.Add(mTrackMaxPointsLayout, 0, 1);
			theTrackTransferLayout.Dock = DockStyle.Top;
			theTrackTransferLayout.Location = new System.Drawing.Point(3, 16);
			theTrackTransferLayout.Name = "theTrackTransferLayout";
			theTrackTransferLayout.RowCount = 2;
			theTrackTransferLayout.RowStyles.Add(new RowStyle());
			theTrackTransferLayout.RowStyles.Add(new RowStyle());
			theTrackTransferLayout.Size = new System.Drawing.Size(383, 61);
			theTrackTransferLayout.TabIndex = 0;
			// mTrackRemoveIntermediatePointsCheckBox
			mTrackRemoveIntermediatePointsCheckBox.AutoSize = true;
			mTrackRemoveIntermediatePointsCheckBox.Location = new System.Drawing.Point(3, 3);
			mTrackRemoveIntermediatePointsCheckBox.Name = "mTrackRemoveIntermediatePointsCheckBox";
			mTrackRemoveIntermediatePointsCheckBox.Size = new System.Drawing.Size(275, 17);
			mTrackRemoveIntermediatePointsCheckBox.TabIndex = 0;
			mTrackRemoveIntermediatePointsCheckBox.Text = "##Simplify tracks by removing intermediate points.##";
			mTrackRemoveIntermediatePointsCheckBox.UseVisualStyleBackColor = true;
			// mTrackMaxPointsLayout
			mTrackMaxPointsLayout.AutoSize = true;
			mTrackMaxPointsLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			mTrackMaxPointsLayout.ColumnCount = 2;
			mTrackMaxPointsLayout.ColumnStyles.Add(new ColumnStyle());
			mTrackMaxPointsLayout.ColumnStyles.Add(new ColumnStyle());
			mTrackMaxPointsLayout.Controls.Add(mMaxTrackPoints, 0, 0);
			mTrackMaxPointsLayout.Controls.Add(mMaxTrackPointsLabel, 1, 0);
			mTrackMaxPointsLayout.Dock = DockStyle.Top;
			mTrackMaxPointsLayout.Location = new System.Drawing.Point(3, 26);
			mTrackMaxPointsLayout.Name = "mTrackMaxPointsLayout";
			mTrackMaxPointsLayout.RowCount = 1;
			mTrackMaxPointsLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			mTrackMaxPointsLayout.Size = new System.Drawing.Size(377, 32);
			mTrackMaxPointsLayout.TabIndex = 1;
			// mMaxTrackPoints
			mMaxTrackPoints.Anchor = AnchorStyles.Left;
			mMaxTrackPoints.Location = new System.Drawing.Point(3, 6);
			mMaxTrackPoints.Maximum = 10000;
			mMaxTrackPoints.Minimum = 1;
			mMaxTrackPoints.Name = "mMaxTrackPoints";
			mMaxTrackPoints.Size = new System.Drawing.Size(106, 20);
			mMaxTrackPoints.TabIndex = 0;
			// mMaxTrackPointsLabel
			mMaxTrackPointsLabel.Anchor = AnchorStyles.Left;
			mMaxTrackPointsLabel.AutoSize = true;
			mMaxTrackPointsLabel.Location = new System.Drawing.Point(115, 3);
			mMaxTrackPointsLabel.Margin = new Padding(3);
			mMaxTrackPointsLabel.MaximumSize = new System.Drawing.Size(250, 0);
			mMaxTrackPointsLabel.Name = "mMaxTrackPointsLabel";
			mMaxTrackPointsLabel.Size = new System.Drawing.Size(244, 26);
			mMaxTrackPointsLabel.TabIndex = 1;
			mMaxTrackPointsLabel.Text = "##Maximum number of points per track to send to your GPS device.##";
			// mApplyToAllButton
			mApplyToAllButton.Anchor = AnchorStyles.Top;
			mApplyToAllButton.AutoSize = true;
			mApplyToAllButton.Location = new System.Drawing.Point(128, 221);
			mApplyToAllButton.Margin = new Padding(3, 12, 3, 3);
			mApplyToAllButton.Name = "mApplyToAllButton";
			mApplyToAllButton.Size = new System.Drawing.Size(139, 27);
			mApplyToAllButton.TabIndex = 3;
			mApplyToAllButton.Text = "##Apply to All Devices##";
			mApplyToAllButton.UseVisualStyleBackColor = true;
			mApplyToAllButton.Click += new EventHandler(HandleApplyToAllClicked);
			// DeviceTransferOptionPanel_t
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(theMainLayout);
			this.Name = "DeviceTransferOptionPanel_t";
			this.Size = new System.Drawing.Size(395, 270);
			theMainLayout.ResumeLayout(false);
			theMainLayout.PerformLayout();
			mRouteTransferGroup.ResumeLayout(false);
			mRouteTransferGroup.PerformLayout();
			theRouteLayout.ResumeLayout(false);
			theRouteLayout.PerformLayout();
			mTrackTransferGroup.ResumeLayout(false);
			mTrackTransferGroup.PerformLayout();
			theTrackTransferLayout.ResumeLayout(false);
			theTrackTransferLayout.PerformLayout();
			mTrackMaxPointsLayout.ResumeLayout(false);
			mTrackMaxPointsLayout.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void HandleStripShapingPointsCheckedChanged(object sender, System.EventArgs e)
		{
			using (
				NativeInterop.Detach_t theEventDetacher = new NativeInterop.Detach_t(mController, "StripShapingPointsUpdated",
					 new bc.DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t(HandleStripShapingPointsChanged)))
			{
				mController.StripShapingPoints = mRouteStripShapingPointsCheckbox.Checked;
				mRouteSendOriginalRouteCheckbox.Enabled = mRouteStripShapingPointsCheckbox.Checked;
			}
		}

		private void HandleSendOriginalRouteCheckChanged(object sender, System.EventArgs e)
		{
			using (
				NativeInterop.Detach_t theEventDetacher = new NativeInterop.Detach_t(mController, "SendOriginalRouteUpdated",
					 new bc.DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t(HandleSendOriginalRouteChanged)))
			{
				mController.SendOriginalRoute = mRouteSendOriginalRouteCheckbox.Checked;
			}
		}

		private void HandleAlwaysMatchMapCheckChanged(object sender, System.EventArgs e)
		{
			using (
				NativeInterop.Detach_t theEventDetacher = new NativeInterop.Detach_t(mController, "AlwaysMatchMapUpdated",
					 new bc.DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t(HandleMatchMapsChanged)))
			{
				mController.AlwaysMatchMap = mRouteAlwaysMatchRouteToDeviceMapCheckbox.Checked;
			}
		}

		private void HandleSimplifyTrackCheckChanged(object sender, System.EventArgs e)
		{
			using (
				NativeInterop.Detach_t theEventDetacher = new NativeInterop.Detach_t(mController, "SimplifyTracksUpdated",
					 new bc.DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t(HandleSimplifyTrackChanged)))
			{
				mController.SimplifyTracks = mTrackRemoveIntermediatePointsCheckBox.Checked;
				mTrackMaxPointsLayout.Enabled = mTrackRemoveIntermediatePointsCheckBox.Checked;
			}
		}

		private void HandleMaximumPointsValueChanged(object sender, System.EventArgs e)
		{
			decimal theMaxPoints = 0;
			using (
				NativeInterop.Detach_t theEventDetacher = new NativeInterop.Detach_t(mController, "MaximumTrackPointsUpdated",
					 new bc.DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t(HandleMaximumPointsChanged)))
			{
				theMaxPoints = mMaxTrackPoints.Value;
				mController.MaximumTrackPoints = System.Convert.ToInt32(theMaxPoints);
			}
		}

		private void HandleApplyToAllClicked(object sender, System.EventArgs e)
		{
			mController.SaveSettingsForAllDevices();
		}

		private void HandleStripShapingPointsChanged()
		{
			using (
				NativeInterop.Detach_t theEventDetacher = new NativeInterop.Detach_t(mRouteStripShapingPointsCheckbox, "CheckedChanged",
					 new System.EventHandler(HandleStripShapingPointsCheckedChanged)))
			{
				mRouteStripShapingPointsCheckbox.Checked = mController.StripShapingPoints;
				mRouteSendOriginalRouteCheckbox.Enabled = mRouteStripShapingPointsCheckbox.Checked;
			}
		}

		private void HandleSendOriginalRouteChanged()
		{
			using (
				NativeInterop.Detach_t theEventDetacher = new NativeInterop.Detach_t(mRouteSendOriginalRouteCheckbox, "CheckedChanged",
					 new System.EventHandler(HandleSendOriginalRouteCheckChanged)))
			{
				mRouteSendOriginalRouteCheckbox.Checked = mController.SendOriginalRoute;
			}
		}

		private void HandleMatchMapsChanged()
		{
			using (
				NativeInterop.Detach_t theEventDetacher = new NativeInterop.Detach_t(mRouteAlwaysMatchRouteToDeviceMapCheckbox, "CheckedChanged",
					 new System.EventHandler(HandleAlwaysMatchMapCheckChanged)))
			{
				mRouteAlwaysMatchRouteToDeviceMapCheckbox.Checked = mController.AlwaysMatchMap;
			}
		}

		private void HandleSimplifyTrackChanged()
		{
			using (
				NativeInterop.Detach_t theEventDetacher = new NativeInterop.Detach_t(mTrackRemoveIntermediatePointsCheckBox, "CheckedChanged",
					 new System.EventHandler(HandleSimplifyTrackCheckChanged)))
			{
				mTrackRemoveIntermediatePointsCheckBox.Checked = mController.SimplifyTracks;
				mTrackMaxPointsLayout.Enabled = mTrackRemoveIntermediatePointsCheckBox.Checked;
			}
		}

		private void HandleMaximumPointsChanged()
		{
			decimal theMaxPoints = 0;
			using (
				NativeInterop.Detach_t theEventDetacher = new NativeInterop.Detach_t(mMaxTrackPoints, "ValueChanged",
					 new System.EventHandler(HandleMaximumPointsValueChanged)))
			{
				theMaxPoints = (decimal)mController.MaximumTrackPoints;
				mMaxTrackPoints.Value = theMaxPoints;
			}
		}

		private void HandleSelectedIndexChanged(object sender, System.EventArgs e)
		{
			mController.SelectedDeviceIndex = mDeviceCombo.SelectedIndex;
		}

		/// <summary>
		/// The combo follows the controller's selection without handing it back.
		/// </summary>
		private void HandleSelectedDeviceChanged()
		{
			using (
				NativeInterop.Detach_t theEventDetacher = new NativeInterop.Detach_t(mDeviceCombo, "SelectedIndexChanged",
					 new System.EventHandler(HandleSelectedIndexChanged)))
			{
				if (mController.SelectedDeviceIndex < mDeviceCombo.Items.Count)
				{
					mDeviceCombo.SelectedIndex = mController.SelectedDeviceIndex;
				}
			}
		}

		private void DisposeManagedResources()
		{
			Unregister();
			mController.Dispose();
			if (components != null)
			{
				components.Dispose();
			}
		}

		private void Register()
		{
			mDeviceCombo.SelectedIndexChanged += new System.EventHandler(HandleSelectedIndexChanged);
			mRouteStripShapingPointsCheckbox.CheckedChanged +=
				new System.EventHandler(HandleStripShapingPointsCheckedChanged);
			mRouteSendOriginalRouteCheckbox.CheckedChanged +=
				new System.EventHandler(HandleSendOriginalRouteCheckChanged);
			mRouteAlwaysMatchRouteToDeviceMapCheckbox.CheckedChanged +=
				new System.EventHandler(HandleAlwaysMatchMapCheckChanged);
			mTrackRemoveIntermediatePointsCheckBox.CheckedChanged +=
				new System.EventHandler(HandleSimplifyTrackCheckChanged);
			mMaxTrackPoints.ValueChanged += new System.EventHandler(HandleMaximumPointsValueChanged);


			mController.SelectedDeviceChanged +=
				new bc.DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t(
					HandleSelectedDeviceChanged);

			mController.StripShapingPointsUpdated +=
				new DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t(
					HandleStripShapingPointsChanged);
			mController.SendOriginalRouteUpdated +=
				new DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t(
					HandleSendOriginalRouteChanged);
			mController.AlwaysMatchMapUpdated +=
				new DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t(
					HandleMatchMapsChanged);
			mController.SimplifyTracksUpdated +=
				new DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t(
					HandleSimplifyTrackChanged);
			mController.MaximumTrackPointsUpdated +=
				new DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t(
					HandleMaximumPointsChanged);
		}

		private void Unregister()
		{
			mDeviceCombo.SelectedIndexChanged -= new System.EventHandler(HandleSelectedIndexChanged);
			mRouteStripShapingPointsCheckbox.CheckedChanged -=
				new System.EventHandler(HandleStripShapingPointsCheckedChanged);
			mRouteSendOriginalRouteCheckbox.CheckedChanged -=
				new System.EventHandler(HandleSendOriginalRouteCheckChanged);
			mRouteAlwaysMatchRouteToDeviceMapCheckbox.CheckedChanged -=
				new System.EventHandler(HandleAlwaysMatchMapCheckChanged);
			mTrackRemoveIntermediatePointsCheckBox.CheckedChanged -=
				new System.EventHandler(HandleSimplifyTrackCheckChanged);
			mMaxTrackPoints.ValueChanged -= new System.EventHandler(HandleMaximumPointsValueChanged);


			mController.SelectedDeviceChanged -=
				new bc.DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t(
					HandleSelectedDeviceChanged);

			mController.StripShapingPointsUpdated -=
				new bc.DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t(
					HandleStripShapingPointsChanged);
			mController.SendOriginalRouteUpdated -=
				new DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t(
					HandleSendOriginalRouteChanged);
			mController.AlwaysMatchMapUpdated -=
				new DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t(
					HandleMatchMapsChanged);
			mController.SimplifyTracksUpdated -=
				new DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t(
					HandleSimplifyTrackChanged);
			mController.MaximumTrackPointsUpdated -=
				new DeviceTransferOptionPanelController_t.DeviceTransferOptionChangedHandler_t(
					HandleMaximumPointsChanged);
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeManagedResources();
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

		private System.ComponentModel.Container components = null;

		#region Controls

		private System.Windows.Forms.ComboBox mDeviceCombo;
		private System.Windows.Forms.CheckBox mRouteStripShapingPointsCheckbox;
		private System.Windows.Forms.CheckBox mRouteSendOriginalRouteCheckbox;
		private System.Windows.Forms.CheckBox mRouteAlwaysMatchRouteToDeviceMapCheckbox;
		private System.Windows.Forms.CheckBox mTrackRemoveIntermediatePointsCheckBox;
		private bc.NumericTextBox_t mMaxTrackPoints;

		private System.Windows.Forms.GroupBox mRouteTransferGroup;
		private System.Windows.Forms.GroupBox mTrackTransferGroup;
		private System.Windows.Forms.Label mMaxTrackPointsLabel;
		private System.Windows.Forms.TableLayoutPanel mTrackMaxPointsLayout;
		private System.Windows.Forms.Button mApplyToAllButton;

		#endregion

		private DeviceTransferOptionPanelController_t mController;
	}
}
