/*
 * Lets the user pick a photo-sharing service from a drop-down list before moving on to login.
 * SetDefaultState asks the parent dialog to fill the combo box, then selects the dialog's current
 * module index. Every later selection change is reported back through SelectPhotoShareModule, and
 * Next shows the parent's LoginPage. The page has a minimum size of 341 by 242.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using PhotoShareDialog_t = BaseCamp.PhotoShareDialog_t;

namespace bc
{
    internal partial class PhotoShareServiceSelectPage_t : WizardPage_t
    {
        private IContainer components;
        private ComboBox mServiceComboBox;
        private PhotoShareDialog_t mParentDialog;

        public PhotoShareServiceSelectPage_t(PhotoShareDialog_t aParentDialog)
            :
            base()
        {
            mParentDialog = aParentDialog;
            // A throw from InitializeComponent leaves initialized false, so the finally disposes
            // the partial page before the exception propagates.
            Boolean initialized = false;
            try
            {
                InitializeComponent();
                initialized = true;
            }
            finally
            {
                if ((!initialized))
                {
                    base.Dispose(true);
                }
            }
        }

        public override void SetDefaultState()
        {
            // Filling comes first because SelectedIndex needs the items present: any index other
            // than -1 outside the item range makes ComboBox throw ArgumentOutOfRangeException.
            IntializePhotoShareModules();
            Module1.muz(mServiceComboBox, System.Windows.Forms.AutoSizeMode.GrowOnly);
        }

        public override Boolean EnableNext()
        {
            return true;
        }

        public override Boolean VisibleNext()
        {
            return true;
        }

        public override Boolean EnableCancel()
        {
            return true;
        }

        public override void HandleNextClicked(object sender, EventArgs e)
        {
            // Moves on without reading the combo box; the chosen module already reached the dialog
            // through the selection handler.
            mParentDialog.ShowPage(mParentDialog.LoginPage);
        }

        private void InitializeComponent()
        {
            System.Drawing.Size introLabelMaximumSize = new System.Drawing.Size(0, 0);
            System.Windows.Forms.TableLayoutPanel theMainLayout;
            System.Drawing.Size comboBoxMinimumSize = new System.Drawing.Size(0, 0);
            System.Windows.Forms.GroupBox theServicesGroupBox;
            System.Windows.Forms.TableLayoutPanel theServicesLayout;
            System.Drawing.Size pageMinimumSize = new System.Drawing.Size(0, 0);
            System.Drawing.Size mainLayoutMinimumSize = new System.Drawing.Size(348, 0);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoShareServiceSelectPage_t));
            mServiceComboBox = new System.Windows.Forms.ComboBox();
            theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.Label theIntroLabel = new System.Windows.Forms.Label();
            theServicesGroupBox = new System.Windows.Forms.GroupBox();
            theServicesLayout = new System.Windows.Forms.TableLayoutPanel();
            theMainLayout.SuspendLayout();
            theServicesGroupBox.SuspendLayout();
            theServicesLayout.SuspendLayout();
            SuspendLayout();
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(theIntroLabel, 0, 0);
            theMainLayout.Controls.Add(theServicesGroupBox, 0, 1);
            theMainLayout.MinimumSize = mainLayoutMinimumSize;
            theMainLayout.Name = "theMainLayout";
            // 
            // theIntroLabel
            // 
            resources.ApplyResources(theIntroLabel, "theIntroLabel");
            introLabelMaximumSize = new System.Drawing.Size(344, 0);
            theIntroLabel.MaximumSize = introLabelMaximumSize;
            theIntroLabel.Name = "theIntroLabel";
            // 
            // theServicesGroupBox
            // 
            theServicesGroupBox.Controls.Add(theServicesLayout);
            resources.ApplyResources(theServicesGroupBox, "theServicesGroupBox");
            theServicesGroupBox.Name = "theServicesGroupBox";
            theServicesGroupBox.TabStop = false;
            // 
            // theServicesLayout
            // 
            resources.ApplyResources(theServicesLayout, "theServicesLayout");
            theServicesLayout.Controls.Add(mServiceComboBox, 0, 0);
            theServicesLayout.Name = "theServicesLayout";
            // 
            // mServiceComboBox
            // 
            resources.ApplyResources(mServiceComboBox, "mServiceComboBox");
            mServiceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            mServiceComboBox.FormattingEnabled = true;
            comboBoxMinimumSize = new System.Drawing.Size(170, 0);
            mServiceComboBox.MinimumSize = comboBoxMinimumSize;
            mServiceComboBox.Name = "mServiceComboBox";
            mServiceComboBox.SelectedIndexChanged += HandleServiceSelectionChanged;
            // 
            // PhotoShareServiceSelectPage_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(theMainLayout);
            pageMinimumSize = new System.Drawing.Size(341, 242);
            MinimumSize = pageMinimumSize;
            Name = "PhotoShareServiceSelectPage_t";
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            theServicesGroupBox.ResumeLayout(false);
            theServicesLayout.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        private void HandleServiceSelectionChanged(object sender, EventArgs e)
        {
            // Only the index is passed. The handler also fires when code changes SelectedIndex,
            // not just when the user picks.
            mParentDialog.SelectPhotoShareModule(mServiceComboBox.SelectedIndex);
        }

        private void IntializePhotoShareModules()
        {
            mParentDialog.IntializePhotoShareModules(mServiceComboBox);
            // When this changes the index it raises SelectedIndexChanged, so the dialog's own
            // choice is sent back to it through HandleServiceSelectionChanged.
            mServiceComboBox.SelectedIndex = mParentDialog.SelectedPhotoShareModuleIndex();
        }

        private void abiu()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(Boolean A_0)
        {
            if (A_0)
            {
                try
                {
                    abiu();
                }
                finally
                {
                    // Runs in finally so base cleanup happens even if disposing components throws.
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }
    }

}
