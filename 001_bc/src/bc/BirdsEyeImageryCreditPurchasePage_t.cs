/*
 * A wizard page that waits for enough credits to download the selected area. Clicking the check
 * button disables it, shows the marquee bar, records the current remaining count and asks the
 * parent dialog for provider status. Each SubscriptionStatusRequestReceived event from the parent
 * either moves on to the review page or starts the 3-second timer, whose tick asks for status
 * again. Disposal goes through abqu, which stops the timer and removes both event subscriptions.
 */
namespace bc
{
  internal partial class BirdsEyeImageryCreditPurchasePage_t : WizardPage_t
  {
    public BirdsEyeImageryCreditPurchasePage_t(BirdsEyeImageryDownloadDialog_t aParentDialog)
    {
      mTimer = new System.Windows.Forms.Timer();
      mTotalTimeRan = 0;
      mPreviousCreditCount = 0;

      mParentDialog = aParentDialog;
      try
      {
        InitializeComponent();
        mTimer.Interval = 3000;
        mTimer.Tick += new System.EventHandler(this.TimerTick);
        // The parent's event holds a reference to this page until abqu removes this handler.
        mParentDialog.Events().SubscriptionStatusRequestReceived += new MesssageReceived_t(this.HandleSubscriptionStatusReceived);
      }
      catch (System.Exception)
      {
        // Construction failed, so the base part is disposed before the exception is rethrown.
        base.Dispose(true);
        throw;
      }
    }

    public override bool EnableBack()
    {
      // Back stays disabled while a check is running, because the check button is disabled for
      // that whole time.
      return mCheckCreditButton.Enabled;
    }

    public override bool VisibleBack()
    {
      return true;
    }

    public override bool VisibleNext()
    {
      return true;
    }

    public override void HandleBackClicked(object sender, System.EventArgs e)
    {
      mParentDialog.ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eDownloadEditPage);
    }

    public override bool EnableCancel()
    {
      return true;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        try
        {
          // The finally block still runs base disposal if abqu throws.
          abqu();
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

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BirdsEyeImageryCreditPurchasePage_t));
      this.mStatusLabel = new System.Windows.Forms.Label();
      this.mProgressbar = new System.Windows.Forms.ProgressBar();
      this.mCheckCreditButton = new System.Windows.Forms.Button();
      this.mCreditsNeeded = new System.Windows.Forms.Label();
      this.mArea = new System.Windows.Forms.Label();
      this.mProvider = new System.Windows.Forms.Label();
      this.mDevice = new System.Windows.Forms.Label();
      System.Windows.Forms.TableLayoutPanel theWaitingLayout;
      System.Windows.Forms.TableLayoutPanel theMainLayout;
      System.Windows.Forms.TableLayoutPanel theButtonLayout;
      System.Windows.Forms.GroupBox theDownloadInfoGroupBox;
      System.Windows.Forms.TableLayoutPanel theInformationLayout;
      System.Windows.Forms.TableLayoutPanel theCreditsNeededLayout;
      System.Windows.Forms.Label theCreditsNeeded;
      System.Windows.Forms.TableLayoutPanel theDownloadAreaLayout;
      System.Windows.Forms.Label theAreaLabel;
      System.Windows.Forms.TableLayoutPanel theProviderLayout;
      System.Windows.Forms.Label theProviderLabel;
      System.Windows.Forms.TableLayoutPanel theDeviceLayout;
      System.Windows.Forms.Label theDeviceLabel;
      System.Windows.Forms.PictureBox theAreaPictureBox;
      System.Windows.Forms.PictureBox theProviderPictureBox;
      System.Windows.Forms.PictureBox theDevicePicture;
      System.Windows.Forms.PictureBox theCreditsNeededPictureBox;
      theMainLayout = new System.Windows.Forms.TableLayoutPanel();
      theWaitingLayout = new System.Windows.Forms.TableLayoutPanel();
      theButtonLayout = new System.Windows.Forms.TableLayoutPanel();
      theDownloadInfoGroupBox = new System.Windows.Forms.GroupBox();
      theInformationLayout = new System.Windows.Forms.TableLayoutPanel();
      theCreditsNeededLayout = new System.Windows.Forms.TableLayoutPanel();
      theCreditsNeeded = new System.Windows.Forms.Label();
      theDownloadAreaLayout = new System.Windows.Forms.TableLayoutPanel();
      theAreaLabel = new System.Windows.Forms.Label();
      theProviderLayout = new System.Windows.Forms.TableLayoutPanel();
      theProviderLabel = new System.Windows.Forms.Label();
      theDeviceLayout = new System.Windows.Forms.TableLayoutPanel();
      theDeviceLabel = new System.Windows.Forms.Label();
      theAreaPictureBox = new System.Windows.Forms.PictureBox();
      theProviderPictureBox = new System.Windows.Forms.PictureBox();
      theDevicePicture = new System.Windows.Forms.PictureBox();
      theCreditsNeededPictureBox = new System.Windows.Forms.PictureBox();
      theMainLayout.SuspendLayout();
      theWaitingLayout.SuspendLayout();
      theButtonLayout.SuspendLayout();
      theDownloadInfoGroupBox.SuspendLayout();
      theInformationLayout.SuspendLayout();
      theCreditsNeededLayout.SuspendLayout();
      theDownloadAreaLayout.SuspendLayout();
      theProviderLayout.SuspendLayout();
      theDeviceLayout.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(theAreaPictureBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(theProviderPictureBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(theDevicePicture)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(theCreditsNeededPictureBox)).BeginInit();
      this.SuspendLayout();
      // 
      // theMainLayout
      // 
      resources.ApplyResources(theMainLayout, "theMainLayout");
      theMainLayout.Controls.Add(theWaitingLayout, 0, 0);
      theMainLayout.Controls.Add(theDownloadInfoGroupBox, 0, 1);
      theMainLayout.Name = "theMainLayout";
      // 
      // theWaitingLayout
      // 
      resources.ApplyResources(theWaitingLayout, "theWaitingLayout");
      theWaitingLayout.Controls.Add(this.mStatusLabel, 0, 0);
      theWaitingLayout.Controls.Add(theButtonLayout, 0, 1);
      theWaitingLayout.Name = "theWaitingLayout";
      // 
      // mStatusLabel
      // 
      resources.ApplyResources(this.mStatusLabel, "mStatusLabel");
      this.mStatusLabel.MaximumSize = new System.Drawing.Size(344, 0);
      this.mStatusLabel.Name = "mStatusLabel";
      // 
      // theButtonLayout
      // 
      resources.ApplyResources(theButtonLayout, "theButtonLayout");
      theButtonLayout.Controls.Add(this.mProgressbar, 0, 0);
      theButtonLayout.Controls.Add(this.mCheckCreditButton, 0, 1);
      theButtonLayout.Name = "theButtonLayout";
      // 
      // mProgressbar
      // 
      resources.ApplyResources(this.mProgressbar, "mProgressbar");
      this.mProgressbar.MarqueeAnimationSpeed = 25;
      this.mProgressbar.Name = "mProgressbar";
      this.mProgressbar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
      // 
      // mCheckCreditButton
      // 
      resources.ApplyResources(this.mCheckCreditButton, "mCheckCreditButton");
      this.mCheckCreditButton.Name = "mCheckCreditButton";
      this.mCheckCreditButton.UseVisualStyleBackColor = true;
      this.mCheckCreditButton.Click += new System.EventHandler(this.HandleCheckForCreditsClick);
      // 
      // theDownloadInfoGroupBox
      // 
      resources.ApplyResources(theDownloadInfoGroupBox, "theDownloadInfoGroupBox");
      theDownloadInfoGroupBox.Controls.Add(theInformationLayout);
      theDownloadInfoGroupBox.Name = "theDownloadInfoGroupBox";
      theDownloadInfoGroupBox.TabStop = false;
      // 
      // theInformationLayout
      // 
      resources.ApplyResources(theInformationLayout, "theInformationLayout");
      theInformationLayout.Controls.Add(theCreditsNeededLayout, 1, 3);
      theInformationLayout.Controls.Add(theDownloadAreaLayout, 1, 2);
      theInformationLayout.Controls.Add(theProviderLayout, 1, 1);
      theInformationLayout.Controls.Add(theDeviceLayout, 1, 0);
      theInformationLayout.Controls.Add(theAreaPictureBox, 0, 2);
      theInformationLayout.Controls.Add(theProviderPictureBox, 0, 1);
      theInformationLayout.Controls.Add(theDevicePicture, 0, 0);
      theInformationLayout.Controls.Add(theCreditsNeededPictureBox, 0, 3);
      theInformationLayout.Name = "theInformationLayout";
      // 
      // theCreditsNeededLayout
      // 
      resources.ApplyResources(theCreditsNeededLayout, "theCreditsNeededLayout");
      theCreditsNeededLayout.Controls.Add(theCreditsNeeded, 0, 0);
      theCreditsNeededLayout.Controls.Add(this.mCreditsNeeded, 1, 0);
      theCreditsNeededLayout.Name = "theCreditsNeededLayout";
      // 
      // theCreditsNeeded
      // 
      resources.ApplyResources(theCreditsNeeded, "theCreditsNeeded");
      theCreditsNeeded.MaximumSize = new System.Drawing.Size(161, 0);
      theCreditsNeeded.Name = "theCreditsNeeded";
      // 
      // mCreditsNeeded
      // 
      resources.ApplyResources(this.mCreditsNeeded, "mCreditsNeeded");
      this.mCreditsNeeded.Name = "mCreditsNeeded";
      // 
      // theDownloadAreaLayout
      // 
      resources.ApplyResources(theDownloadAreaLayout, "theDownloadAreaLayout");
      theDownloadAreaLayout.Controls.Add(theAreaLabel, 0, 0);
      theDownloadAreaLayout.Controls.Add(this.mArea, 1, 0);
      theDownloadAreaLayout.Name = "theDownloadAreaLayout";
      // 
      // theAreaLabel
      // 
      resources.ApplyResources(theAreaLabel, "theAreaLabel");
      theAreaLabel.MaximumSize = new System.Drawing.Size(161, 0);
      theAreaLabel.Name = "theAreaLabel";
      // 
      // mArea
      // 
      resources.ApplyResources(this.mArea, "mArea");
      this.mArea.Name = "mArea";
      // 
      // theProviderLayout
      // 
      resources.ApplyResources(theProviderLayout, "theProviderLayout");
      theProviderLayout.Controls.Add(theProviderLabel, 0, 0);
      theProviderLayout.Controls.Add(this.mProvider, 1, 0);
      theProviderLayout.Name = "theProviderLayout";
      // 
      // theProviderLabel
      // 
      resources.ApplyResources(theProviderLabel, "theProviderLabel");
      theProviderLabel.MaximumSize = new System.Drawing.Size(161, 0);
      theProviderLabel.Name = "theProviderLabel";
      // 
      // mProvider
      // 
      resources.ApplyResources(this.mProvider, "mProvider");
      this.mProvider.Name = "mProvider";
      // 
      // theDeviceLayout
      // 
      resources.ApplyResources(theDeviceLayout, "theDeviceLayout");
      theDeviceLayout.Controls.Add(theDeviceLabel, 0, 0);
      theDeviceLayout.Controls.Add(this.mDevice, 1, 0);
      theDeviceLayout.Name = "theDeviceLayout";
      // 
      // theDeviceLabel
      // 
      resources.ApplyResources(theDeviceLabel, "theDeviceLabel");
      theDeviceLabel.MaximumSize = new System.Drawing.Size(161, 0);
      theDeviceLabel.Name = "theDeviceLabel";
      // 
      // mDevice
      // 
      resources.ApplyResources(this.mDevice, "mDevice");
      this.mDevice.Name = "mDevice";
      // 
      // theAreaPictureBox
      // 
      resources.ApplyResources(theAreaPictureBox, "theAreaPictureBox");
      theAreaPictureBox.Name = "theAreaPictureBox";
      theAreaPictureBox.TabStop = false;
      // 
      // theProviderPictureBox
      // 
      resources.ApplyResources(theProviderPictureBox, "theProviderPictureBox");
      theProviderPictureBox.Name = "theProviderPictureBox";
      theProviderPictureBox.TabStop = false;
      // 
      // theDevicePicture
      // 
      resources.ApplyResources(theDevicePicture, "theDevicePicture");
      theDevicePicture.Name = "theDevicePicture";
      theDevicePicture.TabStop = false;
      // 
      // theCreditsNeededPictureBox
      // 
      resources.ApplyResources(theCreditsNeededPictureBox, "theCreditsNeededPictureBox");
      theCreditsNeededPictureBox.Name = "theCreditsNeededPictureBox";
      theCreditsNeededPictureBox.TabStop = false;
      // 
      // BirdsEyeImageryCreditPurchasePage_t
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(theMainLayout);
      this.MinimumSize = new System.Drawing.Size(341, 242);
      this.Name = "BirdsEyeImageryCreditPurchasePage_t";
      theMainLayout.ResumeLayout(false);
      theMainLayout.PerformLayout();
      theWaitingLayout.ResumeLayout(false);
      theWaitingLayout.PerformLayout();
      theButtonLayout.ResumeLayout(false);
      theButtonLayout.PerformLayout();
      theDownloadInfoGroupBox.ResumeLayout(false);
      theDownloadInfoGroupBox.PerformLayout();
      theInformationLayout.ResumeLayout(false);
      theInformationLayout.PerformLayout();
      theCreditsNeededLayout.ResumeLayout(false);
      theCreditsNeededLayout.PerformLayout();
      theDownloadAreaLayout.ResumeLayout(false);
      theDownloadAreaLayout.PerformLayout();
      theProviderLayout.ResumeLayout(false);
      theProviderLayout.PerformLayout();
      theDeviceLayout.ResumeLayout(false);
      theDeviceLayout.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(theAreaPictureBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(theProviderPictureBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(theDevicePicture)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(theCreditsNeededPictureBox)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    /// <summary>
    /// New credits end the wait: with enough of them the download is reviewed. Without, the
    /// status is asked again every 3 seconds for 30 seconds, then the check button returns.
    /// </summary>
    private void HandleSubscriptionStatusReceived()
    {
      // Status events that arrive while another page is shown are ignored, so the timer does not
      // restart there.
      if (!Visible)
      {
        return;
      }
      uint remaining = mParentDialog.RemainingALaCarteSqKm();
      // Credits must have grown since GetProviderStatus took its snapshot and must also cover the
      // cost. Example: snapshot 10, remaining 50, cost 40 opens the review page, but remaining 10
      // keeps waiting even if the cost is 5.
      if (remaining > mPreviousCreditCount && remaining >= mParentDialog.AreaCreditCost())
      {
        StopWaiting();
        mParentDialog.ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eReviewPage);
      }
      else if (mTotalTimeRan < 30000)
      {
        // Each tick stops the timer and adds 3000, so a wait gets ten re-requests after the first
        // one before the 30000 limit ends it.
        mTimer.Start();
      }
      else
      {
        StopWaiting();
      }
    }

    private void StopWaiting()
    {
      mTimer.Stop();
      // Resetting the total lets the next click wait the full 30 seconds again.
      mTotalTimeRan = 0;
      mProgressbar.Visible = false;
      mCheckCreditButton.Enabled = true;
      // The parent dialog refreshes its buttons now that EnableBack returns true.
      mParentDialog.ConfigureButtons();
    }

    private void abqu()
    {
      mTimer.Stop();
      mTimer.Tick -= new System.EventHandler(this.TimerTick);
      mTimer.Dispose();
      mParentDialog.Events().SubscriptionStatusRequestReceived -= new MesssageReceived_t(this.HandleSubscriptionStatusReceived);
      if (components != null)
      {
        components.Dispose();
      }
    }

    private void TimerTick(object sender, System.EventArgs e)
    {
      // The total is kept in milliseconds to match the 3000 interval and the 30000 limit.
      mTotalTimeRan += 3 * 1000;
      mTimer.Stop();
      GetProviderStatus();
    }

    private void HandleCheckForCreditsClick(object sender, System.EventArgs e)
    {
      mCheckCreditButton.Enabled = false;
      mProgressbar.Visible = true;
      GetProviderStatus();
    }

    private void GetProviderStatus()
    {
      // HandleSubscriptionStatusReceived compares the next count against this snapshot.
      mPreviousCreditCount = mParentDialog.RemainingALaCarteSqKm();
      mParentDialog.StartGetProviderStatus();
    }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.PictureBox mLoadingSubscription;
    private System.Windows.Forms.Label mSubscription;
    private System.Windows.Forms.PictureBox mLearnMore;
    private System.Windows.Forms.PictureBox mOKIcon;
    private System.Windows.Forms.PictureBox mLoadingExpiration;
    private System.Windows.Forms.Label mExpirationDate;
    private System.Windows.Forms.Label mDevice;
    private System.Windows.Forms.Label mProvider;
    private System.Windows.Forms.Label mArea;
    private System.Windows.Forms.Label mCreditsNeeded;
    private System.Windows.Forms.TableLayoutPanel mWarningLayout;
    private System.Windows.Forms.Label mStatusLabel;
    private System.Windows.Forms.PictureBox mStatusImage;
    private System.Windows.Forms.Button mCheckCreditButton;
    private System.Windows.Forms.ProgressBar mProgressbar;
    private System.Windows.Forms.Timer mTimer;
    /// <summary>
    /// Milliseconds of timer waiting since the current check began.
    /// </summary>
    private uint mTotalTimeRan;
    private uint mPreviousCreditCount;
    private BirdsEyeImageryDownloadDialog_t mParentDialog;
  }
}
