/*
 * Shows a status message and a marquee bar while the dialog talks to the server, and moves the
 * wizard on as the dialog's events report each step. The constructor subscribes four handlers to
 * the dialog's events. Each handler either starts the next step through the dialog or shows the
 * next page.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NativeInterop;
using gcs;

namespace bc
{
    partial class BirdsEyeImageryServerCommunicationPage_t : WizardPage_t
    {
        private IContainer components;
        private BirdsEyeImageryDownloadDialog_t mParentDialog;
        private Label mStatusLabel;

        public BirdsEyeImageryServerCommunicationPage_t(BirdsEyeImageryDownloadDialog_t aParentDialog)
        {
            InitializeComponent();
            mParentDialog = aParentDialog;
            // These subscriptions are made once, at construction, and stay in place for the page's
            // lifetime.
            mParentDialog.Events().ProviderMetadataReceived += HandleProviderMetadataReceived;
            mParentDialog.Events().TileMetaDataRecieved += HandleTileMetaDataRecieved;
            mParentDialog.Events().DownloadStarted += HandleDownloadStarted;
            mParentDialog.Events().ConsumeCreditComplete += HandleConsumeCreditComplete;             
        }

        public override bool EnableCancel()
        {
            return true;
        }

        public void SetMessage(string aMessage)
        {
            mStatusLabel.Text = aMessage;
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.TableLayoutPanel theMainLayout;
            System.Windows.Forms.TableLayoutPanel theWaitLayout;
            System.Windows.Forms.ProgressBar theProgressBar;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BirdsEyeImageryServerCommunicationPage_t));
            mStatusLabel = new System.Windows.Forms.Label();
            theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            theWaitLayout = new System.Windows.Forms.TableLayoutPanel();
            theProgressBar = new System.Windows.Forms.ProgressBar();
            theMainLayout.SuspendLayout();
            theWaitLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(theWaitLayout, 0, 0);
            theMainLayout.MinimumSize = new System.Drawing.Size(354, 0);
            theMainLayout.Name = "theMainLayout";
            // 
            // theWaitLayout
            // 
            resources.ApplyResources(theWaitLayout, "theWaitLayout");
            theWaitLayout.Controls.Add(theProgressBar, 0, 1);
            theWaitLayout.Controls.Add(this.mStatusLabel, 0, 0);
            theWaitLayout.Name = "theWaitLayout";
            // 
            // theProgressBar
            // 
            resources.ApplyResources(theProgressBar, "theProgressBar");
            theProgressBar.MarqueeAnimationSpeed = 25;
            theProgressBar.Name = "theProgressBar";
            theProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // mStatusLabel
            // 
            resources.ApplyResources(this.mStatusLabel, "mStatusLabel");
            this.mStatusLabel.MaximumSize = new System.Drawing.Size(344, 0);
            this.mStatusLabel.Name = "mStatusLabel";
            // 
            // this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(theMainLayout);
            this.Name = "BirdsEyeImageryServerCommunicationPage_t";
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            theWaitLayout.ResumeLayout(false);
            theWaitLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private void HandleProviderMetadataReceived()
        {
            // Estimates are refreshed before the provider page is shown.
            mParentDialog.UpdateEstimates();
            mParentDialog.ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eProviderPage);
        }

        private void HandleTileMetaDataRecieved()
        {
            // Square-kilometre subscriptions go straight to validation. Area-credit ones compare
            // the remaining credit with the cost: 5 remaining against a cost of 8 shows the
            // not-enough-credits page, while 8 against 8 reaches the review page. Any other type
            // does nothing.
            switch (mParentDialog.SubscriptionType())
            {
                case SubscriptionType_t.SubscriptionTypeSquareKilometers:
                    mParentDialog.StartValidation();
                    break;
                case SubscriptionType_t.SubscriptionTypeAreaCredit:
                    if (mParentDialog.RemainingALaCarteSqKm() < mParentDialog.AreaCreditCost())
                        mParentDialog.ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eNotEnoughCreditsPage);
                    else
                        mParentDialog.ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eReviewPage);
                    break;
            }
        }
        
        /// <summary>The credits are paid: the overlay is validated next.</summary>
        private void HandleConsumeCreditComplete(OverlayFactoryClientIntf_t.CreditConsumptionStatus_t aCreditStatus)
        {
            mParentDialog.StartValidation();
        }

        private void HandleDownloadStarted()
        {
            // Once the download has started, the wizard moves to the confirmation page.
            mParentDialog.ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eConfirmationPage);
        }
    }
}
