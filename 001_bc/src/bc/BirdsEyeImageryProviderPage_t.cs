/*
 * Lets the user pick an imagery provider from the parent dialog's native provider list, and shows
 * the subscription or credit details that go with it. SetDefaultState fills the combo box and
 * refreshes the subscription and credit text. ResetProviderInfo then decides which of those panels
 * is visible. Each selection change passes the chosen provider to the parent dialog, refreshes the
 * subscription text and has the dialog reconfigure its buttons. The visible-products check box
 * rebuilds the list, and mSelectedProvider carries the user's choice across rebuilds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NativeInterop;
using gcs;

namespace bc
{
    partial class BirdsEyeImageryProviderPage_t : WizardPage_t
    {
        private IContainer components;
        private ToolTip mToolTip;
        private ComboBox mProvidersComboBox;
        private TableLayoutPanel mSubscriptionInfoLayout;
        private Label mSubscription;
        private PictureBox mOKIcon;
        private Label mExpirationDate;
        private TableLayoutPanel mCreditLayout;
        private Label mCreditLabel;
        private Label mZoomLabel;
        private Label mSubscriptionHelpLabel;
        private Button mShopOnlineButton;
        private Button mLearnMoreButton;
        private BirdsEyeImageryDownloadDialog_t mParentDialog;
        private Button mFindSubscriptionButton;
        private CheckBox mListOnlyVisibleProductsCheckbox;
        private Label mListOnlyVisibleProductsLabel;
        /// <summary>
        /// Holds the ProviderItem_t last selected, or null. AddBirdsEyeProviders compares its
        /// native pointer with each provider to restore the choice.
        /// </summary>
        private object mSelectedProvider = null;

        public override void SetDefaultState()
        {
            AddBirdsEyeProviders();
            UpdateSubscriptionInformation();
            UpdateCreditInformation();
            ResetProviderInfo();
            mProvidersComboBox.Focus();
        }

        public override bool EnableBack()
        {
            return true;
        }

        public override unsafe bool EnableNext()
        {
            // Next needs the dialog to hold at least one provider and the combo box to have a
            // selection. With the filter on and no provider visible, the list is empty and Next
            // stays off even though providers exist.
            return (mParentDialog.Providers()->size() != 0 && mProvidersComboBox.SelectedItem != null);
        }

        public override bool VisibleNext()
        {
            return true;
        }

        public override bool EnableCancel()
        {
            return true;
        }

        public override void HandleNextClicked(Object sender, EventArgs e)
        {
            mParentDialog.ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eDownloadEditPage);
        }

        public override void HandleBackClicked(Object sender, EventArgs e)
        {
            // Back restarts the whole dialog rather than stepping to a previous page.
            mParentDialog.RestartDialog();
        }

        public void HandleProviderCheckboxChecked(Object sender, EventArgs e)
        {
            AddBirdsEyeProviders();
        }

        public void HandleScaleUpdated()
        {
        }

        /// <summary>A page of aParentDialog's BirdsEye imagery wizard.</summary>
        public BirdsEyeImageryProviderPage_t(BirdsEyeImageryDownloadDialog_t aParentDialog)
        {
            mParentDialog = aParentDialog;
            InitializeComponent();
        }

        /// <summary>
        /// Each Controls.Add(control, column, row) places a control in its cell, and text and sizes
        /// come from the resource file. Layout stays suspended until every child has been added.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BirdsEyeImageryProviderPage_t));
            this.mSubscriptionHelpLabel = new System.Windows.Forms.Label();
            this.mLearnMoreButton = new System.Windows.Forms.Button();
            this.mShopOnlineButton = new System.Windows.Forms.Button();
            this.mProvidersComboBox = new System.Windows.Forms.ComboBox();
            this.mSubscriptionInfoLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mSubscription = new System.Windows.Forms.Label();
            this.mOKIcon = new System.Windows.Forms.PictureBox();
            this.mExpirationDate = new System.Windows.Forms.Label();
            this.mCreditLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mCreditLabel = new System.Windows.Forms.Label();
            this.mZoomLabel = new System.Windows.Forms.Label();
            this.mListOnlyVisibleProductsCheckbox = new System.Windows.Forms.CheckBox();
            this.mListOnlyVisibleProductsLabel = new System.Windows.Forms.Label();
            this.mFindSubscriptionButton = new System.Windows.Forms.Button();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            System.Windows.Forms.TableLayoutPanel theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.Label theIntrolLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.TableLayoutPanel theHelpButtonsLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.GroupBox theProvidersGroupBox = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.TableLayoutPanel theProvidersLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel theComboBoxLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.FlowLayoutPanel theSubscritionLayout = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label theSubscriptionLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label theExpirationDateLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.FlowLayoutPanel theExpirationDateLayout = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.TableLayoutPanel thePreviewLabelLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel theShowCurrentProvidersCheckboxLayout = new System.Windows.Forms.TableLayoutPanel();
            theMainLayout.SuspendLayout();
            theHelpButtonsLayout.SuspendLayout();
            theProvidersGroupBox.SuspendLayout();
            theProvidersLayout.SuspendLayout();
            theComboBoxLayout.SuspendLayout();
            this.mSubscriptionInfoLayout.SuspendLayout();
            theSubscritionLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mOKIcon)).BeginInit();
            theExpirationDateLayout.SuspendLayout();
            this.mCreditLayout.SuspendLayout();
            thePreviewLabelLayout.SuspendLayout();
            theShowCurrentProvidersCheckboxLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(theIntrolLabel, 0, 0);
            theMainLayout.Controls.Add(this.mSubscriptionHelpLabel, 0, 3);
            theMainLayout.Controls.Add(theHelpButtonsLayout, 0, 4);
            theMainLayout.Controls.Add(theProvidersGroupBox, 0, 1);
            theMainLayout.Controls.Add(this.mFindSubscriptionButton, 0, 2);
            theMainLayout.Name = "theMainLayout";
            // 
            // theIntrolLabel
            // 
            resources.ApplyResources(theIntrolLabel, "theIntrolLabel");
            theIntrolLabel.Name = "theIntrolLabel";
            // 
            // mSubscriptionHelpLabel
            // 
            resources.ApplyResources(this.mSubscriptionHelpLabel, "mSubscriptionHelpLabel");
            this.mSubscriptionHelpLabel.Name = "mSubscriptionHelpLabel";
            // 
            // theHelpButtonsLayout
            // 
            resources.ApplyResources(theHelpButtonsLayout, "theHelpButtonsLayout");
            theHelpButtonsLayout.Controls.Add(this.mLearnMoreButton, 1, 0);
            theHelpButtonsLayout.Controls.Add(this.mShopOnlineButton, 0, 0);
            theHelpButtonsLayout.Name = "theHelpButtonsLayout";
            // 
            // mLearnMoreButton
            // 
            resources.ApplyResources(this.mLearnMoreButton, "mLearnMoreButton");
            this.mLearnMoreButton.Name = "mLearnMoreButton";
            this.mLearnMoreButton.UseVisualStyleBackColor = true;
            this.mLearnMoreButton.Click += new System.EventHandler(this.HandleLearnMoreClicked);
            // 
            // mShopOnlineButton
            // 
            resources.ApplyResources(this.mShopOnlineButton, "mShopOnlineButton");
            this.mShopOnlineButton.BackColor = System.Drawing.SystemColors.HotTrack;
            this.mShopOnlineButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mShopOnlineButton.Name = "mShopOnlineButton";
            this.mShopOnlineButton.UseVisualStyleBackColor = true;
            this.mShopOnlineButton.Click += new System.EventHandler(this.HandleShopOnlineClicked);
            // 
            // theProvidersGroupBox
            // 
            resources.ApplyResources(theProvidersGroupBox, "theProvidersGroupBox");
            theProvidersGroupBox.Controls.Add(theProvidersLayout);
            theProvidersGroupBox.Name = "theProvidersGroupBox";
            theProvidersGroupBox.TabStop = false;
            // 
            // theProvidersLayout
            // 
            resources.ApplyResources(theProvidersLayout, "theProvidersLayout");
            theProvidersLayout.Controls.Add(theComboBoxLayout, 0, 0);
            theProvidersLayout.Controls.Add(this.mSubscriptionInfoLayout, 0, 2);
            theProvidersLayout.Controls.Add(this.mCreditLayout, 0, 5);
            theProvidersLayout.Controls.Add(thePreviewLabelLayout, 0, 6);
            theProvidersLayout.Controls.Add(theShowCurrentProvidersCheckboxLayout, 0, 1);
            theProvidersLayout.Name = "theProvidersLayout";
            // 
            // theComboBoxLayout
            // 
            resources.ApplyResources(theComboBoxLayout, "theComboBoxLayout");
            theComboBoxLayout.Controls.Add(this.mProvidersComboBox, 0, 0);
            theComboBoxLayout.Name = "theComboBoxLayout";
            // 
            // mProvidersComboBox
            // 
            resources.ApplyResources(this.mProvidersComboBox, "mProvidersComboBox");
            this.mProvidersComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mProvidersComboBox.FormattingEnabled = true;
            this.mProvidersComboBox.Name = "mProvidersComboBox";
            this.mProvidersComboBox.SelectedIndexChanged += new System.EventHandler(this.HandleProviderIndexChanged);
            // 
            // mSubscriptionInfoLayout
            // 
            resources.ApplyResources(this.mSubscriptionInfoLayout, "mSubscriptionInfoLayout");
            this.mSubscriptionInfoLayout.Controls.Add(theSubscriptionLabel, 0, 0);
            this.mSubscriptionInfoLayout.Controls.Add(theSubscritionLayout, 1, 0);
            this.mSubscriptionInfoLayout.Controls.Add(theExpirationDateLabel, 0, 1);
            this.mSubscriptionInfoLayout.Controls.Add(theExpirationDateLayout, 1, 1);
            this.mSubscriptionInfoLayout.Name = "mSubscriptionInfoLayout";
            // 
            // theSubscriptionLabel
            // 
            resources.ApplyResources(theSubscriptionLabel, "theSubscriptionLabel");
            theSubscriptionLabel.Name = "theSubscriptionLabel";
            // 
            // theSubscritionLayout
            // 
            resources.ApplyResources(theSubscritionLayout, "theSubscritionLayout");
            theSubscritionLayout.Controls.Add(this.mSubscription);
            theSubscritionLayout.Controls.Add(this.mOKIcon);
            theSubscritionLayout.Name = "theSubscritionLayout";
            // 
            // mSubscription
            // 
            resources.ApplyResources(this.mSubscription, "mSubscription");
            this.mSubscription.Name = "mSubscription";
            // 
            // mOKIcon
            // 
            resources.ApplyResources(this.mOKIcon, "mOKIcon");
            this.mOKIcon.Name = "mOKIcon";
            this.mOKIcon.TabStop = false;
            // 
            // theExpirationDateLabel
            // 
            resources.ApplyResources(theExpirationDateLabel, "theExpirationDateLabel");
            theExpirationDateLabel.Name = "theExpirationDateLabel";
            // 
            // theExpirationDateLayout
            // 
            resources.ApplyResources(theExpirationDateLayout, "theExpirationDateLayout");
            theExpirationDateLayout.Controls.Add(this.mExpirationDate);
            theExpirationDateLayout.Name = "theExpirationDateLayout";
            // 
            // mExpirationDate
            // 
            resources.ApplyResources(this.mExpirationDate, "mExpirationDate");
            this.mExpirationDate.Name = "mExpirationDate";
            // 
            // mCreditLayout
            // 
            resources.ApplyResources(this.mCreditLayout, "mCreditLayout");
            this.mCreditLayout.Controls.Add(this.mCreditLabel, 0, 0);
            this.mCreditLayout.Name = "mCreditLayout";
            // 
            // mCreditLabel
            // 
            resources.ApplyResources(this.mCreditLabel, "mCreditLabel");
            this.mCreditLabel.Name = "mCreditLabel";
            // 
            // thePreviewLabelLayout
            // 
            resources.ApplyResources(thePreviewLabelLayout, "thePreviewLabelLayout");
            thePreviewLabelLayout.Controls.Add(this.mZoomLabel, 0, 0);
            thePreviewLabelLayout.Name = "thePreviewLabelLayout";
            // 
            // mZoomLabel
            // 
            resources.ApplyResources(this.mZoomLabel, "mZoomLabel");
            this.mZoomLabel.ForeColor = System.Drawing.Color.Red;
            this.mZoomLabel.Name = "mZoomLabel";
            // 
            // theShowCurrentProvidersCheckboxLayout
            // 
            resources.ApplyResources(theShowCurrentProvidersCheckboxLayout, "theShowCurrentProvidersCheckboxLayout");
            theShowCurrentProvidersCheckboxLayout.Controls.Add(this.mListOnlyVisibleProductsCheckbox, 0, 0);
            theShowCurrentProvidersCheckboxLayout.Controls.Add(this.mListOnlyVisibleProductsLabel, 1, 0);
            theShowCurrentProvidersCheckboxLayout.Name = "theShowCurrentProvidersCheckboxLayout";
            // 
            // mListOnlyVisibleProductsCheckbox
            // 
            resources.ApplyResources(this.mListOnlyVisibleProductsCheckbox, "mListOnlyVisibleProductsCheckbox");
            this.mListOnlyVisibleProductsCheckbox.Name = "mListOnlyVisibleProductsCheckbox";
            this.mListOnlyVisibleProductsCheckbox.UseVisualStyleBackColor = true;
            this.mListOnlyVisibleProductsCheckbox.CheckedChanged += new System.EventHandler(this.HandleProviderCheckboxChecked);
            // 
            // mListOnlyVisibleProductsLabel
            // 
            resources.ApplyResources(this.mListOnlyVisibleProductsLabel, "mListOnlyVisibleProductsLabel");
            this.mListOnlyVisibleProductsLabel.Name = "mListOnlyVisibleProductsLabel";
            // 
            // mFindSubscriptionButton
            // 
            resources.ApplyResources(this.mFindSubscriptionButton, "mFindSubscriptionButton");
            this.mFindSubscriptionButton.Name = "mFindSubscriptionButton";
            this.mFindSubscriptionButton.UseVisualStyleBackColor = true;
            this.mFindSubscriptionButton.Click += new System.EventHandler(this.HandleFindSubscriptionClicked);
            // 
            // this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(theMainLayout);
            this.Name = "BirdsEyeImageryProviderPage_t";
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            theHelpButtonsLayout.ResumeLayout(false);
            theHelpButtonsLayout.PerformLayout();
            theProvidersGroupBox.ResumeLayout(false);
            theProvidersGroupBox.PerformLayout();
            theProvidersLayout.ResumeLayout(false);
            theProvidersLayout.PerformLayout();
            theComboBoxLayout.ResumeLayout(false);
            this.mSubscriptionInfoLayout.ResumeLayout(false);
            this.mSubscriptionInfoLayout.PerformLayout();
            theSubscritionLayout.ResumeLayout(false);
            theSubscritionLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mOKIcon)).EndInit();
            theExpirationDateLayout.ResumeLayout(false);
            theExpirationDateLayout.PerformLayout();
            this.mCreditLayout.ResumeLayout(false);
            this.mCreditLayout.PerformLayout();
            thePreviewLabelLayout.ResumeLayout(false);
            thePreviewLabelLayout.PerformLayout();
            theShowCurrentProvidersCheckboxLayout.ResumeLayout(false);
            theShowCurrentProvidersCheckboxLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>A provider in the list: shown by its name, kept by its native pointer.</summary>
        private sealed unsafe class ProviderItem_t
        {
            /// <summary>
            /// The name is read from native code once here, so ToString, which the combo box uses
            /// for display, returns cached text.
            /// </summary>
            public ProviderItem_t(gcs.Provider_t* aProvider) { Provider = aProvider; mName = Module1.GetProviderName(aProvider); }
            public readonly gcs.Provider_t* Provider;
            private readonly string mName;
            public override string ToString() { return mName; }
        }

        /// <summary>
        /// Lists the factory's providers (only those covering the map in view when the check box
        /// says so) and keeps the earlier choice when it is still listed.
        /// </summary>
        private unsafe void AddBirdsEyeProviders()
        {
            // This is read before clearing because any selection change during the rebuild runs
            // HandleProviderIndexChanged, which overwrites mSelectedProvider.
            ProviderItem_t previous = mSelectedProvider as ProviderItem_t;
            mProvidersComboBox.BeginUpdate();
            mProvidersComboBox.Items.Clear();
            Standard.ProviderVector* providers = mParentDialog.Providers();
            for (gcs.Provider_t* provider = providers->_Myfirst; provider < providers->_Mylast; provider++)
            {
                // With the box unchecked, every provider is listed; with it checked, only
                // providers reported visible on the map are listed.
                if (!mListOnlyVisibleProductsCheckbox.Checked || Module1.IsProviderVisibleOnMap(provider))
                {
                    ProviderItem_t item = new ProviderItem_t(provider);
                    mProvidersComboBox.Items.Add(item);
                    // Identity is the native pointer, so a new item that wraps the same provider
                    // restores the old choice.
                    if (previous != null && previous.Provider == provider)
                    {
                        mProvidersComboBox.SelectedItem = item;
                    }
                }
            }
            // Falls back to the first item when the earlier choice was filtered out or there was
            // none. For example, if three providers are listed with the second selected and the
            // filter hides it, the first listed one becomes selected.
            if (mProvidersComboBox.SelectedItem == null && mProvidersComboBox.Items.Count > 0)
            {
                mProvidersComboBox.SelectedIndex = 0;
            }
            mProvidersComboBox.EndUpdate();
        }

        private unsafe void HandleProviderIndexChanged(object aSender, EventArgs aArgs)
        {
            ProviderItem_t item = mProvidersComboBox.SelectedItem as ProviderItem_t;
            mSelectedProvider = item;
            // Only a real item is passed on. A null selection, as while the list is being cleared,
            // leaves the dialog's provider unchanged.
            if (item != null)
            {
                mParentDialog.Provider((Standard.ProviderHandle*)item.Provider);
            }
            UpdateSubscriptionInformation();
            mParentDialog.ConfigureButtons();
        }

        private void UpdateSubscriptionInformation()
        {
            SubscriptionStatus_t status = mParentDialog.SubscriptionStatus();
            mSubscription.Text = status.ToString();
            // The check icon shows only for ACTIVE; any other status is shown by its enum name
            // alone.
            mOKIcon.Visible = status == SubscriptionStatus_t.ACTIVE;
        }

        void HandleShopOnlineClicked(object aSender, EventArgs aArgs)
        {
            Module1.ShowHelp(BirdsEyeHelpUrls_t.ShopOnline);
        }

        private void UpdateCreditInformation()
        {
            mCreditLabel.Text = mParentDialog.ExpiringALaCarteSqKmString();
        }
        void HandleLearnMoreClicked(object aSender, EventArgs aArgs)
        {
            Module1.ShowHelp(BirdsEyeHelpUrls_t.GettingStarted);
        }
        void HandleFindSubscriptionClicked(object aSender, EventArgs aArgs)
        {
            mParentDialog.BeginSubscriptionActivation();
        }
        private unsafe void ResetProviderInfo()
        {
            // With no providers, the combo box is emptied and disabled and both detail panels are
            // hidden.
            if (mParentDialog.Providers()->size() == 0)
            {
                mProvidersComboBox.Items.Clear();
                mProvidersComboBox.Enabled = false;
                mSubscriptionInfoLayout.Visible = false;
                mCreditLayout.Visible = false;
                return;
            }

            mProvidersComboBox.Enabled = true;
            SubscriptionType_t type = mParentDialog.SubscriptionType();
            // Square-kilometre subscriptions show the subscription panel and area-credit ones show
            // the credit panel. Any other type leaves both panels as they were.
            switch (type)
            {
                case SubscriptionType_t.SubscriptionTypeSquareKilometers:
                    mSubscriptionInfoLayout.Visible = true;
                    mCreditLayout.Visible = false;
                    break;
                case SubscriptionType_t.SubscriptionTypeAreaCredit:
                    mSubscriptionInfoLayout.Visible = false;
                    mCreditLayout.Visible = true;
                    break;
            }
        }
    }
}
