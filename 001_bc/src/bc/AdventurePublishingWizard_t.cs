/*
 * Dialog form that hosts one wizard page at a time and gives pages its Back, Next and Close
 * buttons and a tooltip through WizardDialogIntf_t. Display swaps the hosted page: the page fills
 * its content first, then becomes the only child of the content table. Closing the form detaches
 * the current page. The form has no header label, option button or banner, so those members return
 * null or do nothing.
 */
using System.Windows.Forms;

namespace bc {
    class AdventurePublishingWizard_t : BaseAppForm_t, WizardDialogIntf_t {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set in InitializeComponent to show at once and stay up for 20 seconds.
        /// </summary>
        private ToolTip          mToolTip;
        private TableLayoutPanel mControlLayout;
        private WizardControl_t  mControl;
        private Button           mBackButton;
        private Button           mCloseButton;
        /// <summary>
        /// Next is the form's AcceptButton and Close its CancelButton with DialogResult.Cancel, so
        /// Enter presses Next and Escape presses Close.
        /// </summary>
        private Button           mNextButton;

        /// <summary>
        /// If InitializeComponent throws, the finally block disposes the partly built form before
        /// the exception leaves the constructor.
        /// </summary>
        public AdventurePublishingWizard_t(System.Windows.Forms.Form aOwner) : base(aOwner) {
            bool lCreationSucceeded = false;

            try {
                InitializeComponent();

                FormBorderStyle = FormBorderStyle.Sizable;

                lCreationSucceeded = true;
            }
            finally {
                if (lCreationSucceeded==false) {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// DisplayContent runs before the page is added, so it may use the buttons before the page
        /// appears. Clearing the table removes the old page without disposing it.
        /// </summary>
        public void Display(WizardControl_t aControl, object aObject) {
            mControl      = aControl;
            aControl.Dock = DockStyle.Fill;

            mControl.DisplayContent(aObject);

            mControlLayout.Controls.Clear ();
            mControlLayout.Controls.Add (mControl, 0, 0);
        }

		#region IWizardDialog Members

		/// <summary>
		/// Ignores both images; this wizard has no banner.
		/// </summary>
		public virtual void SetBannerImage(System.Drawing.Image aBackground, System.Drawing.Image aLogo) {
		}

        public virtual Button BackBtn {
            get {
                return mBackButton;
            }
        }

        public virtual Button CloseBtn {
            get {
                return mCloseButton;
            }
        }

        public virtual Button NextBtn {
            get {
                return mNextButton;
            }
        }
        /// <summary>
        /// This wizard has no header label and no option button; pages get null.
        /// </summary>
        public virtual Label HeaderLbl {
            get {
                return null;
            }
        }

        public virtual Button OptionBtn {
            get {
                return null;
            }
        }
		#endregion

        public virtual ToolTip ToolTip {
            get {
                return mToolTip;
            }
        }

        /// <summary>
        /// The page is removed before base closing runs, so it is no longer a child when the form
        /// later disposes its controls.
        /// </summary>
        protected override void OnFormClosed (FormClosedEventArgs e) {
            mControlLayout.Controls.Clear ();
            mControl = null;
            base.OnFormClosed (e);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdventurePublishingWizard_t));
            this.mBackButton = new System.Windows.Forms.Button();
            this.mNextButton = new System.Windows.Forms.Button();
            this.mCloseButton = new System.Windows.Forms.Button();
            this.mControlLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            System.Windows.Forms.TableLayoutPanel theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.PictureBox theDivider = new System.Windows.Forms.PictureBox();
            System.Windows.Forms.TableLayoutPanel theButtonLayout = new System.Windows.Forms.TableLayoutPanel();
            theMainLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(theDivider)).BeginInit();
            theButtonLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theMainLayout
            // 
            theMainLayout.CausesValidation = false;
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(theDivider, 0, 1);
            theMainLayout.Controls.Add(theButtonLayout, 0, 3);
            theMainLayout.Controls.Add(this.mControlLayout, 0, 0);
            theMainLayout.Name = "theMainLayout";
            // 
            // theDivider
            // 
            resources.ApplyResources(theDivider, "theDivider");
            theDivider.Name = "theDivider";
            theDivider.TabStop = false;
            // 
            // theButtonLayout
            // 
            resources.ApplyResources(theButtonLayout, "theButtonLayout");
            theButtonLayout.Controls.Add(this.mBackButton, 1, 0);
            theButtonLayout.Controls.Add(this.mNextButton, 2, 0);
            theButtonLayout.Controls.Add(this.mCloseButton, 3, 0);
            theButtonLayout.Name = "theButtonLayout";
            // 
            // mBackButton
            // 
            resources.ApplyResources(this.mBackButton, "mBackButton");
            this.mBackButton.Name = "mBackButton";
            this.mBackButton.UseVisualStyleBackColor = true;
            // 
            // mNextButton
            // 
            resources.ApplyResources(this.mNextButton, "mNextButton");
            this.mNextButton.Name = "mNextButton";
            this.mNextButton.UseVisualStyleBackColor = true;
            // 
            // mCloseButton
            // 
            resources.ApplyResources(this.mCloseButton, "mCloseButton");
            this.mCloseButton.CausesValidation = false;
            this.mCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCloseButton.Name = "mCloseButton";
            this.mCloseButton.UseVisualStyleBackColor = true;
            // 
            // mControlLayout
            // 
            this.mControlLayout.BackColor = System.Drawing.SystemColors.Window;
            this.mControlLayout.CausesValidation = false;
            resources.ApplyResources(this.mControlLayout, "mControlLayout");
            this.mControlLayout.Name = "mControlLayout";
            // 
            // mToolTip
            // 
            this.mToolTip.AutomaticDelay = 0;
            this.mToolTip.AutoPopDelay = 20000;
            this.mToolTip.InitialDelay = 0;
            this.mToolTip.ReshowDelay = 100;
            // 
            // AdventurePublishingWizard_t
            // 
            this.AcceptButton = this.mNextButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCloseButton;
            this.Controls.Add(theMainLayout);
            this.MinimizeBox = false;
            this.Name = "AdventurePublishingWizard_t";
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(theDivider)).EndInit();
            theButtonLayout.ResumeLayout(false);
            theButtonLayout.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Same pattern as the pages: components are disposed, and base.Dispose always follows.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    if (components != null) {
                        components.Dispose();
                    }
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                base.Dispose(false);
            }
        }
    }
}
