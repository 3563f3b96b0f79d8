using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace bc
{
	internal partial class ValidBirdsEyeDevicePage_t : WizardPage_t
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        System.Windows.Forms.Label mIntroLabel;
        BirdsEyeDeviceComboBox_t mDeviceComboBox;
        System.Windows.Forms.PictureBox mLoadingFreeSpace;
        System.Windows.Forms.Label mFreeSpace;
        private BirdsEyeImageryDownloadDialog_t mParentDialog;

		///// override ////////////////////////////////////////
		/// <exclude />
		public override void SetDefaultState()
		{
			AddValidBirdsEyeDevices();
			HandleDeviceIndexChanged(this, System.EventArgs.Empty);
			mDeviceComboBox.Focus();
		}

		public override System.Boolean EnableNext() { return true; }
		public override System.Boolean EnableCancel() { return true; }
		public override void HandleNextClicked(Object sender, System.EventArgs e)
		{
			mParentDialog.StartNewSession();
		}

        public void SetSelectedDevice(DataDevice_t aDevice)
        {
            mDeviceComboBox.SetSelectedDevice(aDevice);
        }

        public System.Boolean ContainsDevice(DataDevice_t aDevice)
        {
            return mDeviceComboBox.ContainsDevice(aDevice); 
        }

		/// <summary>A page of aParentDialog's BirdsEye imagery wizard.</summary>
		public ValidBirdsEyeDevicePage_t(BirdsEyeImageryDownloadDialog_t aParentDialog)
		{
			mParentDialog = aParentDialog;
			InitializeComponent();
		}

		#region InitializeComponent
		private void InitializeComponent()
		{
            System.Windows.Forms.TableLayoutPanel mTopLevelLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mIntroLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox theDeviceGroup = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.TableLayoutPanel theAvailableDeviceLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mDeviceComboBox = new bc.BirdsEyeDeviceComboBox_t();
            System.Windows.Forms.TableLayoutPanel theDeviceInfoLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.Label theFreeSpaceLabel = new System.Windows.Forms.Label();
            this.mFreeSpace = new System.Windows.Forms.Label();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValidBirdsEyeDevicePage_t));
            mTopLevelLayout.SuspendLayout();
            theDeviceGroup.SuspendLayout();
            theAvailableDeviceLayout.SuspendLayout();
            theDeviceInfoLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theMainLayout
            // 
            resources.ApplyResources(mTopLevelLayout, "theMainLayout");
            mTopLevelLayout.Controls.Add(this.mIntroLabel, 0, 0);
            mTopLevelLayout.Controls.Add(theDeviceGroup, 0, 1);
            mTopLevelLayout.Name = "theMainLayout";
            // 
            // mIntroLabel
            // 
            resources.ApplyResources(this.mIntroLabel, "mIntroLabel");
            this.mIntroLabel.MaximumSize = new System.Drawing.Size(344, 0);
            this.mIntroLabel.Name = "mIntroLabel";
            // 
            // theDeviceGroup
            // 
            resources.ApplyResources(theDeviceGroup, "theDeviceGroup");
            theDeviceGroup.Controls.Add(theAvailableDeviceLayout);
            theDeviceGroup.MinimumSize = new System.Drawing.Size(348, 0);
            theDeviceGroup.Name = "theDeviceGroup";
            theDeviceGroup.TabStop = false;
            // 
            // theAvailableDeviceLayout
            // 
            resources.ApplyResources(theAvailableDeviceLayout, "theAvailableDeviceLayout");
            theAvailableDeviceLayout.Controls.Add(this.mDeviceComboBox, 0, 0);
            theAvailableDeviceLayout.Controls.Add(theDeviceInfoLayout, 0, 1);
            theAvailableDeviceLayout.MinimumSize = new System.Drawing.Size(0, 66);
            theAvailableDeviceLayout.Name = "theAvailableDeviceLayout";
            // 
            // mDeviceComboBox
            // 
            resources.ApplyResources(this.mDeviceComboBox, "mDeviceComboBox");
            this.mDeviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mDeviceComboBox.FormattingEnabled = true;
            this.mDeviceComboBox.Name = "mDeviceComboBox";
            this.mDeviceComboBox.SelectedIndexChanged += new System.EventHandler(this.HandleDeviceIndexChanged);
            // 
            // theDeviceInfoLayout
            // 
            resources.ApplyResources(theDeviceInfoLayout, "theDeviceInfoLayout");
            theDeviceInfoLayout.Controls.Add(theFreeSpaceLabel, 0, 0);
            theDeviceInfoLayout.Controls.Add(this.mFreeSpace, 1, 0);
            theDeviceInfoLayout.Name = "theDeviceInfoLayout";
            // 
            // theFreeSpaceLabel
            // 
            resources.ApplyResources(theFreeSpaceLabel, "theFreeSpaceLabel");
            theFreeSpaceLabel.Name = "theFreeSpaceLabel";
            // 
            // mFreeSpace
            // 
            resources.ApplyResources(this.mFreeSpace, "mFreeSpace");
            this.mFreeSpace.Name = "mFreeSpace";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(mTopLevelLayout);
            this.Name = "ValidBirdsEyeDevicePage_t";
            mTopLevelLayout.ResumeLayout(false);
            mTopLevelLayout.PerformLayout();
            theDeviceGroup.ResumeLayout(false);
            theDeviceGroup.PerformLayout();
            theAvailableDeviceLayout.ResumeLayout(false);
            theAvailableDeviceLayout.PerformLayout();
            theDeviceInfoLayout.ResumeLayout(false);
            theDeviceInfoLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion

        private void HandleDeviceIndexChanged(object sender, System.EventArgs e)
        {
            ResetDeviceInfo();
        }

        public DataDevice_t SelectedDevice()
        {
            return mDeviceComboBox.SelectedDevice();
        }

        void AddValidBirdsEyeDevices()
        {
            mDeviceComboBox.Fill();
            Module1.FitDropDownWidth(mDeviceComboBox);
        }

		void ResetDeviceInfo()
		{
			DataDevice_t device = SelectedDevice();
			if (device != null) mFreeSpace.Text = Module1.FormatFreeSpace(device);
		}

		private void InternalDispose()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}

		#region Dispose
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] System.Boolean disposing)
		{
			if (disposing)
			{
				try
				{
					InternalDispose();
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}
		#endregion
	}
}
