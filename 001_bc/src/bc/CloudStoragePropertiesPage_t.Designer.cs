using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
namespace bc {
    internal partial class CloudStoragePropertiesPage_t : UserControl, NativeInterop.PropertiesControlIntf_t {
    //UserControl overrides dispose to clean up the component list.
        #region " MANAGED CODE "
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing) {
            if (aDisposing) {
                try {
                    aboc();
                } finally {
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
            return;
        }
        #endregion
        public CloudStoragePropertiesPage_t() : base() {
            //This call is required by the Windows Form Designer.
            InitializeComponent();

        }

        //Required by the Windows Form Designer
        private IContainer components;
        private TableLayoutPanel mVerticalLayout;
        private ProgressBar mSpaceUsedProgress;
        private Label mUserInfo;
        private Label mName;
        private Label mBytesUsedLabel;
        private Label mLastSyncLabel;
        private Label mSyncStatus;
        private ImageList mImageList;
        private PictureBox mLoggedInIcon;
        private CloudStorageDevice_t mDevice;
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloudStoragePropertiesPage_t));
            this.mName = new System.Windows.Forms.Label();
            this.mSyncStatus = new System.Windows.Forms.Label();
            this.mLastSyncLabel = new System.Windows.Forms.Label();
            this.mSpaceUsedProgress = new System.Windows.Forms.ProgressBar();
            this.mBytesUsedLabel = new System.Windows.Forms.Label();
            this.mLoggedInIcon = new System.Windows.Forms.PictureBox();
            this.mUserInfo = new System.Windows.Forms.Label();
            this.mVerticalLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mImageList = new System.Windows.Forms.ImageList(this.components);
            TableLayoutPanel theSpaceUsedTableLayout;
            TableLayoutPanel theUserInfoTableLayout;
            TableLayoutPanel theStatusTableLayout;
            Panel theNamePanel = new System.Windows.Forms.Panel();
            Label theUserInfoLabel;
            Label theSpaceUsedLabel;
            Label theStatusLabel;
            Label theNameLabel = new System.Windows.Forms.Label();
            theSpaceUsedLabel = new System.Windows.Forms.Label();
            theStatusTableLayout = new System.Windows.Forms.TableLayoutPanel();
            theStatusLabel = new System.Windows.Forms.Label();
            theSpaceUsedTableLayout = new System.Windows.Forms.TableLayoutPanel();
            theUserInfoTableLayout = new System.Windows.Forms.TableLayoutPanel();
            theUserInfoLabel = new System.Windows.Forms.Label();
            theNamePanel.SuspendLayout();
            theStatusTableLayout.SuspendLayout();
            theSpaceUsedTableLayout.SuspendLayout();
            theUserInfoTableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLoggedInIcon)).BeginInit();
            this.mVerticalLayout.SuspendLayout();
            this.SuspendLayout();
            //
            //theNamePanel
            //
            resources.ApplyResources(theNamePanel, "theNamePanel");
            theNamePanel.Controls.Add(this.mName);
            theNamePanel.Controls.Add(theNameLabel);
            theNamePanel.Name = "theNamePanel";
            //
            //mName
            //
            resources.ApplyResources(this.mName, "mName");
            this.mName.Name = "mName";
            //
            //theNameLabel
            //
            resources.ApplyResources(theNameLabel, "theNameLabel");
            theNameLabel.Name = "theNameLabel";
            //
            //theSpaceUsedLabel
            //
            resources.ApplyResources(theSpaceUsedLabel, "theSpaceUsedLabel");
            theSpaceUsedLabel.Name = "theSpaceUsedLabel";
            //
            //theStatusTableLayout
            //
            resources.ApplyResources(theStatusTableLayout, "theStatusTableLayout");
            theStatusTableLayout.Controls.Add(theStatusLabel, 0, 0);
            theStatusTableLayout.Controls.Add(this.mSyncStatus, 0, 1);
            theStatusTableLayout.Name = "theStatusTableLayout";
            //
            //theStatusLabel
            //
            resources.ApplyResources(theStatusLabel, "theStatusLabel");
            theStatusLabel.Name = "theStatusLabel";
            //
            //mSyncStatus
            //
            resources.ApplyResources(this.mSyncStatus, "mSyncStatus");
            this.mSyncStatus.Name = "mSyncStatus";
            //
            //mLastSyncLabel
            //
            resources.ApplyResources(this.mLastSyncLabel, "mLastSyncLabel");
            this.mLastSyncLabel.Name = "mLastSyncLabel";
            //
            //theSpaceUsedTableLayout
            //
            resources.ApplyResources(theSpaceUsedTableLayout, "theSpaceUsedTableLayout");
            theSpaceUsedTableLayout.Controls.Add(this.mSpaceUsedProgress, 0, 1);
            theSpaceUsedTableLayout.Controls.Add(theSpaceUsedLabel, 0, 0);
            theSpaceUsedTableLayout.Controls.Add(this.mBytesUsedLabel, 0, 2);
            theSpaceUsedTableLayout.Name = "theSpaceUsedTableLayout";
            //
            //mSpaceUsedProgress
            //
            resources.ApplyResources(this.mSpaceUsedProgress, "mSpaceUsedProgress");
            this.mSpaceUsedProgress.Name = "mSpaceUsedProgress";
            this.mSpaceUsedProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            //
            //mBytesUsedLabel
            //
            resources.ApplyResources(this.mBytesUsedLabel, "mBytesUsedLabel");
            this.mBytesUsedLabel.Name = "mBytesUsedLabel";
            //
            //theUserInfoTableLayout
            //
            resources.ApplyResources(theUserInfoTableLayout, "theUserInfoTableLayout");
            theUserInfoTableLayout.Controls.Add(theUserInfoLabel, 0, 0);
            theUserInfoTableLayout.Controls.Add(this.mLoggedInIcon, 0, 1);
            theUserInfoTableLayout.Controls.Add(this.mUserInfo, 1, 1);
            theUserInfoTableLayout.Name = "theUserInfoTableLayout";
            //
            //theUserInfoLabel
            //
            resources.ApplyResources(theUserInfoLabel, "theUserInfoLabel");
            theUserInfoTableLayout.SetColumnSpan(theUserInfoLabel, 2);
            theUserInfoLabel.Name = "theUserInfoLabel";
            //
            //mLoggedInIcon
            //
            resources.ApplyResources(this.mLoggedInIcon, "mLoggedInIcon");
            this.mLoggedInIcon.Name = "mLoggedInIcon";
            this.mLoggedInIcon.TabStop = false;
            //
            //mUserInfo
            //
            resources.ApplyResources(this.mUserInfo, "mUserInfo");
            this.mUserInfo.Name = "mUserInfo";
            //
            //mVerticalLayout
            //
            resources.ApplyResources(this.mVerticalLayout, "mVerticalLayout");
            this.mVerticalLayout.Controls.Add(theUserInfoTableLayout, 0, 1);
            this.mVerticalLayout.Controls.Add(theSpaceUsedTableLayout, 0, 2);
            this.mVerticalLayout.Controls.Add(this.mLastSyncLabel, 0, 4);
            this.mVerticalLayout.Controls.Add(theStatusTableLayout, 0, 3);
            this.mVerticalLayout.Controls.Add(theNamePanel, 0, 0);
            this.mVerticalLayout.Name = "mVerticalLayout";
            //
            //mImageList
            //
            this.mImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("mImageList.ImageStream");
            this.mImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.mImageList.Images.SetKeyName(0, "GCloud Logged Out New Data.png");
            this.mImageList.Images.SetKeyName(1, "GCloud Logged Out.png");
            this.mImageList.Images.SetKeyName(2, "GCloud New Data.png");
            this.mImageList.Images.SetKeyName(3, "GCloud Logged In.png");
            //
            //CloudStoragePropertiesPage_t
            //
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mVerticalLayout);
            this.Name = "CloudStoragePropertiesPage_t";
            theNamePanel.ResumeLayout(false);
            theNamePanel.PerformLayout();
            theStatusTableLayout.ResumeLayout(false);
            theStatusTableLayout.PerformLayout();
            theSpaceUsedTableLayout.ResumeLayout(false);
            theSpaceUsedTableLayout.PerformLayout();
            theUserInfoTableLayout.ResumeLayout(false);
            theUserInfoTableLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLoggedInIcon)).EndInit();
            this.mVerticalLayout.ResumeLayout(false);
            this.mVerticalLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void Display(CloudStorageDevice_t aDevice) {
            mDevice = aDevice;
            mDevice.CloudDeviceChanged += HandleCloudDeviceChanged;
            mDevice.ConnectedStateChanged += HandleCloudDeviceChanged;
            RefreshData();
        }

        private void RefreshData() {
            mName.Text = mDevice.Name;
            mUserInfo.Text = mDevice.Username;
        }

        /// <summary>
        /// Leaves the shown device and frees the designer components.
        /// </summary>
        private void aboc() {
            HideProperties();
            if (components != null) {
                components.Dispose();
            }
        }

        private void HandleCloudDeviceChanged(CloudStorageDevice_t aDevice) {
            RefreshData();
        }
        public virtual void HideProperties() {
            if (!(mDevice is null)) {
                mDevice.CloudDeviceChanged -= HandleCloudDeviceChanged;
                mDevice.ConnectedStateChanged -= HandleCloudDeviceChanged;
                mDevice = null;
            }
        }
    }
}
