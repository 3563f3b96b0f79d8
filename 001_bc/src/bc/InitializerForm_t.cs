/*
 * Startup form that drives InitializerBase_t on mWorker. Showing the form starts the worker with
 * mInitializer as its argument. The working panel holds a status label and progress bar, and the
 * question panel holds the fixable-area list with Fix and Cancel buttons. Fix switches back to the
 * working panel, attaches the fix handlers, reruns the worker with Fix and sets DialogResult when
 * it finishes.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace bc
{
  internal partial class InitializerForm_t : Form
  {
    private void InitializeComponent()
    {
      components = new Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InitializerForm_t));
      mFixableList = new System.Windows.Forms.ListBox();
      mQuestionPanel = new System.Windows.Forms.TableLayoutPanel();
      mWorkingPanel = new System.Windows.Forms.TableLayoutPanel();
      mSystemNowLabel = new System.Windows.Forms.Label();
      mProgressBar = new System.Windows.Forms.ProgressBar();
      mLogo = new System.Windows.Forms.PictureBox();
      mToolTip = new System.Windows.Forms.ToolTip(components);
      System.Windows.Forms.TableLayoutPanel theMainLayout = new System.Windows.Forms.TableLayoutPanel();
      System.Windows.Forms.TableLayoutPanel theMessageLayout = new System.Windows.Forms.TableLayoutPanel();
      System.Windows.Forms.Panel theFixListPanel = new System.Windows.Forms.Panel();
      System.Windows.Forms.TableLayoutPanel theButtonLayout = new System.Windows.Forms.TableLayoutPanel();
      System.Windows.Forms.Button theFixButton = new System.Windows.Forms.Button();
      System.Windows.Forms.Button theCancelButton = new System.Windows.Forms.Button();
      System.Windows.Forms.Label theMessage = new System.Windows.Forms.Label();
      System.Windows.Forms.Label theWarningMessage = new System.Windows.Forms.Label();
      theFixListPanel.SuspendLayout();
      theButtonLayout.SuspendLayout();
      theMainLayout.SuspendLayout();
      mQuestionPanel.SuspendLayout();
      mWorkingPanel.SuspendLayout();
      theMessageLayout.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(mLogo)).BeginInit();
      SuspendLayout();
      //
      // theMessage
      // 
      resources.ApplyResources(theMessage, "theMessage");
      theMessage.Name = "theMessage";
      // 
      // theWarningMessage
      // 
      resources.ApplyResources(theWarningMessage, "theWarningMessage");
      theWarningMessage.Name = "theWarningMessage";
      //
      // theFixButton
      //
      resources.ApplyResources(theFixButton, "theFixButton");
      theFixButton.Name = "theFixButton";
      mToolTip.SetToolTip(theFixButton, resources.GetString("theFixButton.ToolTip"));
      theFixButton.UseVisualStyleBackColor = true;
      theFixButton.Click += new System.EventHandler(HandleFixButtonClicked);
      // 
      // theCancelButton
      //
      resources.ApplyResources(theCancelButton, "theCancelButton");
      theCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      theCancelButton.Name = "theCancelButton";
      theCancelButton.UseVisualStyleBackColor = true;
      // 
      // theFixListPanel
      //
      theFixListPanel.Controls.Add(mFixableList);
      resources.ApplyResources(theFixListPanel, "theFixListPanel");
      theFixListPanel.Name = "theFixListPanel";
      // 
      // mFixableList
      //
      mFixableList.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(mFixableList, "mFixableList");
      mFixableList.FormattingEnabled = true;
      mFixableList.Name = "mFixableList";
      mFixableList.SelectionMode = System.Windows.Forms.SelectionMode.None;
      mFixableList.TabStop = false;
      // 
      // theButtonLayout
      //
      resources.ApplyResources(theButtonLayout, "theButtonLayout");
      theButtonLayout.Controls.Add(theCancelButton, 1, 0);
      theButtonLayout.Controls.Add(theFixButton, 0, 0);
      theButtonLayout.Name = "theButtonLayout";
      // 
      // theMainLayout
      //
      resources.ApplyResources(theMainLayout, "theMainLayout");
      theMainLayout.Controls.Add(mQuestionPanel, 0, 1);
      theMainLayout.Controls.Add(mWorkingPanel, 0, 0);
      theMainLayout.Name = "theMainLayout";
      // 
      // mQuestionPanel
      //
      resources.ApplyResources(mQuestionPanel, "mQuestionPanel");
      mQuestionPanel.Controls.Add(theWarningMessage, 0, 2);
      mQuestionPanel.Controls.Add(theFixListPanel, 0, 1);
      mQuestionPanel.Controls.Add(theMessage, 0, 0);
      mQuestionPanel.Controls.Add(theButtonLayout, 0, 3);
      mQuestionPanel.Name = "mQuestionPanel";
      // 
      // mWorkingPanel
      //
      resources.ApplyResources(mWorkingPanel, "mWorkingPanel");
      mWorkingPanel.Controls.Add(theMessageLayout, 1, 0);
      mWorkingPanel.Controls.Add(mLogo, 0, 0);
      mWorkingPanel.Name = "mWorkingPanel";
      // 
      // theMessageLayout
      //
      resources.ApplyResources(theMessageLayout, "theMessageLayout");
      theMessageLayout.Controls.Add(mSystemNowLabel, 0, 0);
      theMessageLayout.Controls.Add(mProgressBar, 0, 1);
      theMessageLayout.Name = "theMessageLayout";
      // 
      // mSystemNowLabel
      //
      resources.ApplyResources(mSystemNowLabel, "mSystemNowLabel");
      mSystemNowLabel.MinimumSize = new System.Drawing.Size(100, 0);
      mSystemNowLabel.Name = "mSystemNowLabel";
      // 
      // mProgressBar
      // 
      resources.ApplyResources(mProgressBar, "mProgressBar");
      mProgressBar.MarqueeAnimationSpeed = 25;
      mProgressBar.Name = "mProgressBar";
      mProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
      // 
      // mLogo
      // 
      resources.ApplyResources(mLogo, "mLogo");
      mLogo.Name = "mLogo";
      mLogo.TabStop = false;
      // 
      // InitializerForm_t
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(theMainLayout);
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "InitializerForm_t";
      Shown += new System.EventHandler(HandleFormShown);
      theFixListPanel.ResumeLayout(false);
      theButtonLayout.ResumeLayout(false);
      theMainLayout.ResumeLayout(false);
      theMainLayout.PerformLayout();
      mQuestionPanel.ResumeLayout(false);
      mQuestionPanel.PerformLayout();
      mWorkingPanel.ResumeLayout(false);
      mWorkingPanel.PerformLayout();
      theMessageLayout.ResumeLayout(false);
      theMessageLayout.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(mLogo)).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }

    private void HandleFormShown(object sender, System.EventArgs e)
    {
      mWorker.RunWorkerAsync(mInitializer);
    }

    private void HandleFixButtonClicked(object sender, System.EventArgs e)
    {
      mSystemNowLabel.Text = string.Empty;
      mProgressBar.Value = 0;
      ShowWorkingPanel();
      // Handlers are attached on each click and removed in HandleFixModulesCompleted, so a second
      // click does not run Fix twice.
      mWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(FixModules);
      mWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(HandleWorkerProgressChanged);
      mWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(HandleFixModulesCompleted);
      mWorker.RunWorkerAsync(mInitializer);
    }

    private void InitializeModules(object sender, DoWorkEventArgs e)
    {
      InitializerBase_t lToInit = e.Argument as InitializerBase_t;
      // The InitializerResult_t becomes e.Result for the completion handler.
      e.Result = lToInit.Run(sender as BackgroundWorker);
    }

    private void FixModules(object sender, DoWorkEventArgs e)
    {
      InitializerBase_t lToInit = e.Argument as InitializerBase_t;
      lToInit.Fix(sender as BackgroundWorker);
    }

    private void HandleFixModulesCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // Removing with fresh delegates works because delegates on the same method and target
      // compare equal.
      mWorker.DoWork -= new System.ComponentModel.DoWorkEventHandler(FixModules);
      mWorker.ProgressChanged -= new System.ComponentModel.ProgressChangedEventHandler(HandleWorkerProgressChanged);
      mWorker.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(HandleFixModulesCompleted);

      mProgressBar.Value = 100;
      // Setting DialogResult closes a modal form: OK only when the worker reported no error and no
      // cancellation.
      DialogResult = (e.Error == null && !e.Cancelled) ? DialogResult.OK : DialogResult.Cancel;
    }

    private void HandleWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      // -1 comes from InitializerBase_t and means no measurable progress, so the bar switches to
      // marquee and keeps its value.
      if (e.ProgressPercentage != -1)
      {
        mProgressBar.Value = e.ProgressPercentage;
        mProgressBar.Style = ProgressBarStyle.Continuous;
      }
      else
      {
        mProgressBar.Style = ProgressBarStyle.Marquee;
      }

      if (e.UserState != null)
      {
        string lMessage = e.UserState as string;
        // Empty or non-string states leave the last message showing.
        if (!string.IsNullOrEmpty(lMessage))
        {
          mSystemNowLabel.Text = lMessage;
        }
      }
    }

    private void ShowWorkingPanel()
    {
      mWorkingPanel.Visible = true;
      mQuestionPanel.Visible = false;
    }

    private void ShowQuestionPanel()
    {
      mWorkingPanel.Visible = false;
      mQuestionPanel.Visible = true;
    }


    private void DisposeComponents()
    {
      if (components != null)
      {
        components.Dispose();
      }
    }

    [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          DisposeComponents();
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

    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.TableLayoutPanel mWorkingPanel;
    private System.Windows.Forms.PictureBox mLogo;
    private System.Windows.Forms.Label mSystemNowLabel;
    private System.Windows.Forms.ProgressBar mProgressBar;

    private System.Windows.Forms.TableLayoutPanel mQuestionPanel;
    private System.Windows.Forms.ListBox mFixableList;

    private InitializerBase_t mInitializer;

    private System.ComponentModel.BackgroundWorker mWorker;
    private System.Windows.Forms.ToolTip mToolTip;
  }
}
