/*
 * Shows a progress dialog that runs a backup, a restore or a restore of the previous version on a
 * BackgroundWorker. When the form is shown it raises PreProcess and starts the worker with the
 * file path. Progress reports drive the bar and status text on the UI thread, and completion
 * raises PostProcess with the outcome. While the worker is busy, an attempt to close the form
 * becomes a cancellation request and the form stays open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    internal partial class BackupRestoreDialog_t : BaseAppForm_t
    {
        #region - Private Member Variables -
        // ************************************************

        //
        // Private member variable
        //

        private IContainer components;
        private Mode_t mMode;
        private PictureBox mLogo;
        private Label mStatus;
        private ProgressBar mProgressBar;
        private Button mOKButton;
        private Button mCancelButton;
        private string mFilePath;
        private BackgroundWorker mWorker;

        // ************************************************
        #endregion
        #region - Event Declarations & Handlers -
        // ************************************************

        //
        // Declared events
        //
        public enum Mode_t { eBackup, eRestore, eRestorePreviousVersion }

        public delegate void PostProcessHandler(bool aSucceeded);

        public event EventHandler PreProcess;

        public event PostProcessHandler PostProcess;


        /// <summary>
        /// Cancellation is requested at most once, and closing is refused while the worker runs;
        /// the form can close only after the worker has finished.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (mWorker.IsBusy)
            {
                if (mWorker.WorkerSupportsCancellation &&
                    !mWorker.CancellationPending)
                {
                    mWorker.CancelAsync();
                }
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }
        /// <summary>
        /// Lays out the logo across two rows beside the status label and the marquee bar, above a
        /// row holding OK and Cancel; text, sizes and positions come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.TableLayoutPanel theButtonLayout;
            System.Windows.Forms.TableLayoutPanel theMainLayout;
            System.Windows.Forms.TableLayoutPanel theMessageLayout;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackupRestoreDialog_t));
            this.mCancelButton = new Button();
            this.mOKButton = new Button();
            this.mStatus = new Label();
            this.mProgressBar = new ProgressBar();
            this.mLogo = new PictureBox();
            theButtonLayout = new TableLayoutPanel();
            theMainLayout = new TableLayoutPanel();
            theMessageLayout = new TableLayoutPanel();
            theButtonLayout.SuspendLayout();
            theMainLayout.SuspendLayout();
            theMessageLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // theButtonLayout
            // 
            resources.ApplyResources(theButtonLayout, "theButtonLayout");
            theButtonLayout.BackColor = System.Drawing.SystemColors.Control;
            theButtonLayout.Controls.Add(this.mCancelButton, 2, 0);
            theButtonLayout.Controls.Add(this.mOKButton, 1, 0);
            theButtonLayout.Name = "theButtonLayout";
            // 
            // mCancelButton
            // 
            resources.ApplyResources(this.mCancelButton, "mCancelButton");
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.UseVisualStyleBackColor = true;
            this.mCancelButton.Click += new System.EventHandler(this.HandleCancelClick);
            // 
            // mOKButton
            // 
            resources.ApplyResources(this.mOKButton, "mOKButton");
            this.mOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOKButton.Name = "mOKButton";
            this.mOKButton.UseVisualStyleBackColor = true;
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.BackColor = System.Drawing.SystemColors.Window;
            theMainLayout.Controls.Add(theMessageLayout, 0, 0);
            theMainLayout.Controls.Add(theButtonLayout, 0, 1);
            theMainLayout.Name = "theMainLayout";
            // 
            // theMessageLayout
            // 
            resources.ApplyResources(theMessageLayout, "theMessageLayout");
            theMessageLayout.Controls.Add(this.mStatus, 1, 0);
            theMessageLayout.Controls.Add(this.mProgressBar, 1, 1);
            theMessageLayout.Controls.Add(this.mLogo, 0, 0);
            theMessageLayout.MinimumSize = new System.Drawing.Size(382, 38);
            theMessageLayout.Name = "theMessageLayout";
            // 
            // mStatus
            // 
            resources.ApplyResources(this.mStatus, "mStatus");
            this.mStatus.MaximumSize = new System.Drawing.Size(400, 0);
            this.mStatus.MinimumSize = new System.Drawing.Size(100, 0);
            this.mStatus.Name = "mStatus";
            // 
            // mProgressBar
            // 
            resources.ApplyResources(this.mProgressBar, "mProgressBar");
            this.mProgressBar.MarqueeAnimationSpeed = 25;
            this.mProgressBar.Name = "mProgressBar";
            this.mProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // mLogo
            // 
            resources.ApplyResources(this.mLogo, "mLogo");
            this.mLogo.Name = "mLogo";
            theMessageLayout.SetRowSpan(this.mLogo, 2);
            this.mLogo.TabStop = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(theMainLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BackupRestoreDialog_t";
            this.Shown += new System.EventHandler(this.HandleFormShown);
            theButtonLayout.ResumeLayout(false);
            theButtonLayout.PerformLayout();
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            theMessageLayout.ResumeLayout(false);
            theMessageLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }



        /// <summary>
        /// PreProcess is raised on the UI thread before the worker starts, and mFilePath becomes
        /// the DoWorkEventArgs.Argument of the selected Start handler.
        /// </summary>
        private void HandleFormShown(object sender, EventArgs e)
        {
            // 前処理の通知

            if (PreProcess != null) PreProcess(sender, e);

            // ワーカースレッド　のキック

            mWorker.RunWorkerAsync(mFilePath);
        }

        private void StartBackup(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; BackupRestore_t receives the worker and the event
            // arguments.
            new BackupRestore_t().Backup((BackgroundWorker)sender, e);
        }

        private void StartRestore(object sender, DoWorkEventArgs e)
        {
            new BackupRestore_t().Restore((BackgroundWorker)sender, e);
        }

        private void StartRestorePreviousVersion(object sender, DoWorkEventArgs e)
        {
            new BackupRestore_t().RestorePreviousVersion((BackgroundWorker)sender, e);
        }

        private void HandleWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // 中断キャンセルの有効／無効を切り替える

            if (mCancelButton.Enabled != mWorker.WorkerSupportsCancellation)
            {
                mCancelButton.Enabled = mWorker.WorkerSupportsCancellation;
            }

            // プログレスバーの進捗状態を制御

            if (e.ProgressPercentage != -1)
            {
                // -1 means no known percentage and shows the marquee; any other value must lie
                // within the bar's range, so ReportProgress(40, text) shows a continuous bar at
                // 40.
                this.mProgressBar.Value = e.ProgressPercentage;
                this.mProgressBar.Style = ProgressBarStyle.Continuous;
            }
            else this.mProgressBar.Style = ProgressBarStyle.Marquee;

            // ステータスバーの表示切り替え

            string theUserState = (string)e.UserState;
            // UserState must be a string or null; null or empty keeps the previous status text.
            if (!String.IsNullOrEmpty(theUserState))
            {
                mStatus.Text = theUserState;
            }
        }

        private void HandleCancelClick(object sender, EventArgs e)
        {
            mCancelButton.Enabled = false;
            // On a modal form, setting DialogResult starts closing it, which OnFormClosing turns
            // into a cancellation request while the worker runs.
            DialogResult = DialogResult.Cancel;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally makes the base form dispose even if releasing the worker throws.
                try
                {
                    ReleaseManagedResources();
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

        /// <summary>
        /// The worker runs the backup, restore or restore of the previous version on aFilePath once
        /// the dialog shows; OK is enabled when it ends.
        /// </summary>
        public BackupRestoreDialog_t(Form aOwner, Mode_t aMode, string aFilePath) : base(aOwner)
        {
            InitializeComponent();
            mMode = aMode;
            mFilePath = aFilePath;
            mOKButton.Enabled = false;
            mWorker = new BackgroundWorker();
            mWorker.WorkerReportsProgress = true;
            mWorker.WorkerSupportsCancellation = true;
            // Any mode other than eBackup and eRestore runs the previous-version restore.
            if (aMode == Mode_t.eBackup) mWorker.DoWork += StartBackup;
            else if (aMode == Mode_t.eRestore) mWorker.DoWork += StartRestore;
            else mWorker.DoWork += StartRestorePreviousVersion;
            mWorker.ProgressChanged += HandleWorkerProgressChanged;
            mWorker.RunWorkerCompleted += HandleWorkerCompleted;
        }

        /// <summary>
        /// PostProcess learns whether the work ended without error or cancellation; an error's
        /// message stays in the status line.
        /// </summary>
        private void HandleWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bool vSucceeded = e.Error == null && !e.Cancelled;
            if (e.Error != null)
            {
                mStatus.Text = e.Error.Message;
            }
            // Switching to Continuous stops a marquee that is still running when the work ended
            // without reporting a percentage.
            mProgressBar.Style = ProgressBarStyle.Continuous;
            mCancelButton.Enabled = false;
            mOKButton.Enabled = true;
            if (PostProcess != null) PostProcess(vSucceeded);
        }

        private void ReleaseManagedResources()
        {
            components?.Dispose();
            mWorker.Dispose();
        }

        // ************************************************
        #endregion
    }
}
