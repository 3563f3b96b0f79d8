/*
 * Shows an overlay download in progress, along with a name box and an option to transfer to a
 * device. The page tracks one overlay through mKey. Once RegisterEvents has run, update events for
 * that key copy its tile counts into the fields and redraw the progress. Erase events for it are
 * passed to the parent dialog, and a key change moves mKey to the new key. RegisterTextBoxBinding
 * ties the name box to JnxName, whose setter writes the name to the overlay and raises
 * JnxNameChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NativeInterop;
using gdb;

namespace bc
{
    partial class ConfirmationBirdsEyeDownloadPage_t : WizardPage_t
    {
        private IContainer components;
        private TableLayoutPanel mPleaseWaitLayout;        
        private BirdsEyeImageryDownloadDialog_t mParentDialog;
        private TableLayoutPanel mMainLayout;
        private Label mDownloadLabel;
        private ProgressBar mProgressBar;
        private Label mDownloadStatusLabel;
        private GroupBox mGroupBox;
        private PropertiesTextBox_t mNameTextBox;
        private Label mConfirmationLabel;
        private CheckBox mAutoTransferCheckBox;
        private Binding mNameBinding;
        private bool mEnableBack = true;
        /// <summary>
        /// Latest values copied from the tracked overlay by SetOverlayValues; the counts drive
        /// UpdateDisplay.
        /// </summary>
        private JnxDownloadState_t mDownloadState = JnxDownloadState_t.JnxDownloadStateNone;
        private int mTileCount = 0;
        private int mCompletedTileCount = 0;
        private int mFailedTileCount = 0;
        private readonly JnxOverlayDataIdHandle mKey;
        private string mJnxName = "";
        public event EventHandler JnxNameChanged;

        public override bool EnableFinish()
        {
            return true;
        }

        public override bool EnableBack()
        {
            return mEnableBack;
        }

        public bool TransferToDevice
        {
            get { return mAutoTransferCheckBox.Checked; }
        }

        public string JnxName
        {
            //datasource triggers this to set the name
            get { return mJnxName; }
            // Runs when the binding pushes parsed text in and on any direct assignment; both paths
            // save the name and notify listeners.
            set
            {
                mJnxName = value;
                OnJnxNameChanged();
            }
        }

        /// <summary>A page of aParentDialog's BirdsEye imagery wizard.</summary>
        public ConfirmationBirdsEyeDownloadPage_t(BirdsEyeImageryDownloadDialog_t aParentDialog)
        {
            mParentDialog = aParentDialog;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmationBirdsEyeDownloadPage_t));
            System.Windows.Forms.TableLayoutPanel theTopLayout;
            System.Windows.Forms.PictureBox theDownloadIcon;
            this.mDownloadLabel = new System.Windows.Forms.Label();
            this.mConfirmationLabel = new System.Windows.Forms.Label();
            this.mAutoTransferCheckBox = new System.Windows.Forms.CheckBox();
            this.mProgressBar = new System.Windows.Forms.ProgressBar();
            this.mDownloadStatusLabel = new System.Windows.Forms.Label();
            this.mGroupBox = new System.Windows.Forms.GroupBox();
            this.mNameTextBox = new PropertiesTextBox_t();
            this.mMainLayout = new System.Windows.Forms.TableLayoutPanel();
            theDownloadIcon = new System.Windows.Forms.PictureBox();
            theTopLayout = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(theDownloadIcon)).BeginInit();
            theTopLayout.SuspendLayout();
            this.mGroupBox.SuspendLayout();
            this.mMainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theDownloadIcon
            // 
            resources.ApplyResources(theDownloadIcon, "theDownloadIcon");
            theDownloadIcon.Name = "theDownloadIcon";
            theDownloadIcon.TabStop = false;
            // 
            // theTopLayout
            // 
            resources.ApplyResources(theTopLayout, "theTopLayout");
            theTopLayout.Controls.Add(theDownloadIcon, 0, 0);
            theTopLayout.Controls.Add(this.mDownloadLabel, 1, 0);
            theTopLayout.Name = "theTopLayout";
            // 
            // mDownloadLabel
            // 
            resources.ApplyResources(this.mDownloadLabel, "mDownloadLabel");
            this.mDownloadLabel.Name = "mDownloadLabel";
            // 
            // mConfirmationLabel
            // 
            this.mConfirmationLabel.AutoEllipsis = true;
            resources.ApplyResources(this.mConfirmationLabel, "mConfirmationLabel");
            this.mConfirmationLabel.Name = "mConfirmationLabel";
            // 
            // mAutoTransferCheckBox
            // 
            resources.ApplyResources(this.mAutoTransferCheckBox, "mAutoTransferCheckBox");
            this.mAutoTransferCheckBox.Name = "mAutoTransferCheckBox";
            this.mAutoTransferCheckBox.UseVisualStyleBackColor = true;
            // 
            // mProgressBar
            // 
            resources.ApplyResources(this.mProgressBar, "mProgressBar");
            this.mProgressBar.Name = "mProgressBar";
            // 
            // mDownloadStatusLabel
            // 
            resources.ApplyResources(this.mDownloadStatusLabel, "mDownloadStatusLabel");
            this.mDownloadStatusLabel.Name = "mDownloadStatusLabel";
            // 
            // mGroupBox
            // 
            resources.ApplyResources(this.mGroupBox, "mGroupBox");
            this.mGroupBox.Controls.Add(this.mNameTextBox);
            this.mGroupBox.Name = "mGroupBox";
            this.mGroupBox.TabStop = false;
            // 
            // mNameTextBox
            // 
            resources.ApplyResources(this.mNameTextBox, "mNameTextBox");
            this.mNameTextBox.Name = "mNameTextBox";
            // 
            // mMainLayout
            // 
            resources.ApplyResources(this.mMainLayout, "mMainLayout");
            this.mMainLayout.Controls.Add(this.mAutoTransferCheckBox, 0, 5);
            this.mMainLayout.Controls.Add(this.mGroupBox, 0, 1);
            this.mMainLayout.Controls.Add(theTopLayout, 0, 0);
            this.mMainLayout.Controls.Add(this.mProgressBar, 0, 4);
            this.mMainLayout.Controls.Add(this.mConfirmationLabel, 0, 2);
            this.mMainLayout.Controls.Add(this.mDownloadStatusLabel, 0, 3);
            this.mMainLayout.Name = "mMainLayout";
            // 
            // this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mMainLayout);
            this.Name = "ConfirmationBirdsEyeDownloadPage_t";
            ((System.ComponentModel.ISupportInitialize)(theDownloadIcon)).EndInit();
            theTopLayout.ResumeLayout(false);
            theTopLayout.PerformLayout();
            this.mGroupBox.ResumeLayout(false);
            this.mGroupBox.PerformLayout();
            this.mMainLayout.ResumeLayout(false);
            this.mMainLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private unsafe void RegisterEvents()
        {
            DatabaseEvents_t dbEvents = Module1.MainApplication().AllData.DatabaseEvents;
            dbEvents.JnxOverlayDataUpdate += HandleJnxOverlayDataChanged;
            dbEvents.JnxOverlayDataErase += HandleJnxOverlayDataErase;
            dbEvents.BulkErase += HandleBulkErase;
            dbEvents.JnxOverlayDataChangeKey += HandleJnxOverlayDataKeyChanged;
        }

        private void RegisterTextBoxBinding()
        {
            // Formatting is on and the source updates on validation, so JnxName changes when the
            // box validates rather than on every keystroke. The Parse handler runs first to
            // convert the typed text.
            mNameBinding = new Binding("Text", this, "JnxName", true, DataSourceUpdateMode.OnValidation);
            mNameBinding.Parse += Singleton_t<UserDataNamingConverter_t>.Instance.HandleJovlNameParse;
            mNameTextBox.DataBindings.Add(mNameBinding);
            Module1.GetDelayedBinding().Register(mNameTextBox);
        }

        private unsafe void SetOverlayValues(JnxOverlayData_t* aValue)
        {
            mDownloadState = aValue->mDownloadState;
            mTileCount = aValue->mTileCount;
            mCompletedTileCount = aValue->mCompletedTileCount;
            mFailedTileCount = aValue->mFailedTileCount;
        }

        private void OnJnxNameChanged()
        {
            // The name is saved to the overlay before listeners are told. The handler is copied to
            // a local so an unsubscribe between the check and the call cannot leave it null.
            SaveName();
            EventHandler handler = JnxNameChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
        
        private unsafe void HandleJnxOverlayDataChanged(JnxOverlayDataId_t* aKey, JnxOverlayData_t* aValue)
        {
            // Ids are compared by value, so updates for other overlays are ignored.
            if (Module1.AreJnxOverlayIdsEqual(aKey, JnxOverlayDataIdHandle.op_PointerDereference(mKey)))
            {
                SetOverlayValues(aValue);
                UpdateDisplay();
            }
        }

        /// <summary>
        /// A bulk erase that takes the tracked overlay with it ends the download like a single
        /// erase.
        /// </summary>
        private unsafe void HandleBulkErase(Standard.WaypointList2* aWpts, Standard.RouteList* aRtes, Standard.TrackList* aTrks, Standard.CustomOverlayList* aKovls, Standard.JnxOverlaysSet* aJovls, Standard.GroundOverlayList* aGovls)
        {
            // A null overlay set is skipped before the lookup.
            if (aJovls != null && Module1.JnxOverlaysSetContains(aJovls, JnxOverlayDataIdHandle.op_PointerDereference(mKey)))
                mParentDialog.DownloadingOverlayErased();
        }

        /// <summary>
        /// A rename gives the tracked overlay a new key: the page follows it.
        /// </summary>
        private unsafe void HandleJnxOverlayDataKeyChanged(Database.JnxOverlayDataId_t* aOldKey, Database.JnxOverlayDataId_t* aNewKey)
        {
            // Only a change away from the tracked key matters; mKey then holds a copy of the new
            // key, not the event's own pointer.
            if (Module1.AreJnxOverlayIdsEqual(aOldKey, JnxOverlayDataIdHandle.op_PointerDereference(mKey)))
                mKey.Reset(Module1.CopyJnxOverlayDataId((JnxOverlayDataId_t*)aNewKey));
        }

        /// <summary>
        /// Writes the typed name to the tracked overlay through its tag.
        /// </summary>
        private unsafe void SaveName()
        {
            JnxOverlayDataId_t* key = JnxOverlayDataIdHandle.op_PointerDereference(mKey);
            // Nothing is written while no key is tracked or the key has no tag.
            if (key != null)
            {
                JnxOverlayTag_t tag = JnxOverlayTag_t.Overlay(key);
                if (tag != null)
                    tag.Name = mJnxName;
            }
        }

        /// <summary>
        /// Shows the tiles done (downloaded or failed) against all tiles of the overlay.
        /// </summary>
        private void UpdateDisplay()
        {
            // The maximum is at least 1, so the range is never empty while the tile count is 0,
            // and the value is clamped to that maximum. For example, 10 tiles with 6 done and 2
            // failed puts 8 of 10 on the bar but shows "6 / 10" in the label, which counts only
            // completed tiles.
            mProgressBar.Maximum = Math.Max(mTileCount, 1);
            mProgressBar.Value = Math.Min(mCompletedTileCount + mFailedTileCount, mProgressBar.Maximum);
            mDownloadStatusLabel.Text = string.Format("{0} / {1}", mCompletedTileCount, mTileCount);
        }

        private unsafe void HandleJnxOverlayDataErase(JnxOverlayDataId_t* aKey)
        {            
            // Erasing the tracked overlay is reported to the parent dialog; other erases are
            // ignored.
            if (Module1.AreJnxOverlayIdsEqual(aKey, JnxOverlayDataIdHandle.op_PointerDereference(mKey)))
                mParentDialog.DownloadingOverlayErased();
        }
    }
}
