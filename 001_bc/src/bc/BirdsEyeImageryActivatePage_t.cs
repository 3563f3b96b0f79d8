/*
 * Implements the activation page of the BirdsEye imagery download wizard. mWindowState decides
 * what the Next button does: submit the typed user name, activate the selected subscription,
 * finish activation, or go back to the provider page. The wizard reads button enablement and the
 * Next caption from fields, through the EnableNext, EnableBack, EnableCancel and NextText
 * overrides. Pressing Enter in the name box acts like clicking Next. Every result is handed to
 * mParentDialog, which is held for the page's whole life.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using geo;
using NativeInterop;
using Standard;
using gcs;
using Common;
using TaskUI;

namespace bc
{
    internal partial class BirdsEyeImageryActivatePage_t : WizardPage_t
    {
        private Container components;
        
        private TableLayoutPanel mMainLayout;
        
        private Label mSubscriptionLabel;
        
        private Label mMessageLabel;
        
        private Label mUsernameLabel;
        
        private TextBox mNameTextBox;
        
        private ComboBox mSubscriptionComboBox;
        
        private BirdsEyeImageryDownloadDialog_t mParentDialog;
        
        private string mNextButtonText;
        
        /// <summary>
        /// Returned as-is by EnableNext, EnableBack and EnableCancel, so button state changes only
        /// when these fields are reassigned.
        /// </summary>
        private bool mEnableNext;
        
        private bool mEnableBack;
        
        private bool mEnableCancel;
        
        /// <summary>
        /// Chooses the action taken by HandleNextClicked. RequestActivation moves it to eSuccess or
        /// eFailure.
        /// </summary>
        private ActivatePageState_t mWindowState;
        
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool EnableNext()
            => mEnableNext;

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool EnableBack()
            => mEnableBack;

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool EnableCancel()
            => mEnableCancel;
        
        public override string NextText()
            => mNextButtonText;

        /// <summary>
        /// The setter only stores the state and redraws nothing, so callers must refresh the
        /// buttons themselves, as RequestActivation does with ConfigureButtons.
        /// </summary>
        public ActivatePageState_t WindowState
        {
            get
            {
                return mWindowState;
            }
            set
            {
                mWindowState = value;
            }
        }

        public string Message
        {
            get
            {
                return mMessageLabel.Text;
            }
            set
            {
                mMessageLabel.Text = value;
            }
        }

        /// <summary>
        /// Forwards to the base page's HelpLink and SetHelpLink, so the page keeps no copy of its
        /// own.
        /// </summary>
        public string HelpLinkUrl
        {
            get
            {
                return HelpLink;
            }
            set
            {
                SetHelpLink(value);
            }
        }
        
        public override void HandleBackClicked(object sender, EventArgs e)
        {
            mParentDialog.ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eProviderPage);
        }
        
        /// <summary>
        /// Also reached from HandleTextBoxKeyUp, so Enter and the Next button always take the same
        /// path.
        /// </summary>
        public override void HandleNextClicked(object sender, EventArgs e)
        {
            switch (mWindowState)
            {
                case ActivatePageState_t.eNameEntry:
                    // The name is passed exactly as typed, including when it is empty; any check
                    // is up to the parent dialog.
                    mParentDialog.ActivationUsernameSubmitted(mNameTextBox.Text);
                    break;
                case ActivatePageState_t.eSelectProduct:
                    RequestActivation();
                    break;
                case ActivatePageState_t.eSuccess:
                    mParentDialog.ActivationComplete();
                    break;
                case ActivatePageState_t.eFailure:
                    // After a failure, Next goes back to the provider page, the same target as
                    // Back.
                    mParentDialog.ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eProviderPage);
                    break;
                // Any other state makes Next do nothing.
                default:
                    break;
            }
        }
        
        /// <summary>A page of aParentDialog's BirdsEye imagery wizard.</summary>
        public BirdsEyeImageryActivatePage_t(BirdsEyeImageryDownloadDialog_t aParentDialog)
        {
            mParentDialog = aParentDialog;
            InitializeComponent();
        }

        /// <summary>
        /// Places the subscription label in row 0, the message in row 1, the user name row in row 3
        /// and the subscription list in row 4 of mMainLayout. Text, sizes and placement come from
        /// the page's resources.
        /// </summary>
        private void InitializeComponent()
        {
            TableLayoutPanel theUserNameLayout;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BirdsEyeImageryActivatePage_t));
            mNameTextBox = new TextBox();
            mUsernameLabel = new Label();
            mMainLayout = new TableLayoutPanel();
            mMessageLabel = new Label();
            mSubscriptionComboBox = new ComboBox();
            mSubscriptionLabel = new Label();
            theUserNameLayout = new TableLayoutPanel();
            theUserNameLayout.SuspendLayout();
            mMainLayout.SuspendLayout();
            this.SuspendLayout();
            //
            // theUserNameLayout
            //
            resources.ApplyResources(theUserNameLayout, "theUserNameLayout");
            theUserNameLayout.Controls.Add(mNameTextBox, 1, 0);
            theUserNameLayout.Controls.Add(mUsernameLabel, 0, 0);
            theUserNameLayout.Name = "theUserNameLayout";
            //
            // mNameTextBox
            //
            resources.ApplyResources(mNameTextBox, "mNameTextBox");
            mNameTextBox.Name = "mNameTextBox";
            mNameTextBox.KeyUp += this.HandleTextBoxKeyUp;
            //
            // mUsernameLabel
            //
            resources.ApplyResources(mUsernameLabel, "mUsernameLabel");
            mUsernameLabel.Name = "mUsernameLabel";
            //
            // mMainLayout
            //
            resources.ApplyResources(mMainLayout, "mMainLayout");
            mMainLayout.Controls.Add(mMessageLabel, 0, 1);
            mMainLayout.Controls.Add(theUserNameLayout, 0, 3);
            mMainLayout.Controls.Add(mSubscriptionComboBox, 0, 4);
            mMainLayout.Controls.Add(mSubscriptionLabel, 0, 0);
            mMainLayout.Name = "mMainLayout";
            //
            // mMessageLabel
            //
            resources.ApplyResources(mMessageLabel, "mMessageLabel");
            mMessageLabel.Name = "mMessageLabel";
            //
            // mSubscriptionComboBox
            //
            resources.ApplyResources(mSubscriptionComboBox, "mSubscriptionComboBox");
            mSubscriptionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            mSubscriptionComboBox.FormattingEnabled = true;
            mSubscriptionComboBox.Name = "mSubscriptionComboBox";
            //
            // mSubscriptionLabel
            //
            resources.ApplyResources(mSubscriptionLabel, "mSubscriptionLabel");
            mSubscriptionLabel.Name = "mSubscriptionLabel";
            //
            // $this
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(mMainLayout);
            this.Name = "BirdsEyeImageryActivatePage_t";
            theUserNameLayout.ResumeLayout(false);
            theUserNameLayout.PerformLayout();
            mMainLayout.ResumeLayout(false);
            mMainLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
        /// <summary>
        /// Activates the subscription picked in the list for the submitted user name; the page then
        /// shows success or failure.
        /// </summary>
        private void RequestActivation()
        {
            // SelectedIndex is passed through unchanged: the second entry gives 1, and no
            // selection gives -1. A true result becomes eSuccess and false becomes eFailure.
            WindowState = mParentDialog.ActivateSubscription(mSubscriptionComboBox.SelectedIndex)
                ? ActivatePageState_t.eSuccess : ActivatePageState_t.eFailure;
            // Runs after the state change so the dialog reconfigures its buttons for the new
            // state.
            mParentDialog.ConfigureButtons();
        }

        private void Destroy()
        {
            // components may be null, because it is disposed only when it exists.
            if (components != null)
            {
                components.Dispose();
            }
        }

        private void HandleTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            // Only Enter triggers Next; every other key in the name box is ignored here.
            if (e.KeyCode == Keys.Enter)
            {
                HandleNextClicked(this, EventArgs.Empty);
            }
        }
        
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally block makes sure base disposal still runs if Destroy throws.
                try
                {
                    Destroy();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // On the finalizer path only the base class is told, and the controls are not
                // touched.
                base.Dispose(false);
            }
        }
        
    }
    
}
