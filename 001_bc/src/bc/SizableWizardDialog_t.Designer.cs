using System.Windows.Forms;

namespace bc {
    partial class SizableWizardDialog_t : BaseAppForm_t, WizardDialogIntf_t {
        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip mToolTip;
        private System.Windows.Forms.TableLayoutPanel mBannerLayout;
        private System.Windows.Forms.PictureBox mBannerLogo;
        private System.Windows.Forms.Label mHeaderLabel;
        private System.Windows.Forms.TableLayoutPanel mControlLayout;
        private WizardControl_t mControl;
        private System.Windows.Forms.Button mBackButton;
        private System.Windows.Forms.Button mCloseButton;
        private System.Windows.Forms.Button mNextButton;
        private System.Windows.Forms.Button mOptionButton;
        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(bc.SizableWizardDialog_t));
            System.Windows.Forms.TableLayoutPanel theMainLayout;
            System.Windows.Forms.TableLayoutPanel theButtonLayout;
            System.Windows.Forms.TableLayoutPanel theBannerPageLayout;
            System.Windows.Forms.PictureBox theDivider;
            this.mControlLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mBannerLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mHeaderLabel = new System.Windows.Forms.Label();
            this.mBannerLogo = new System.Windows.Forms.PictureBox();
            this.mBackButton = new System.Windows.Forms.Button();
            this.mNextButton = new System.Windows.Forms.Button();
            this.mCloseButton = new System.Windows.Forms.Button();
            this.mOptionButton = new System.Windows.Forms.Button();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            theButtonLayout = new System.Windows.Forms.TableLayoutPanel();
            theBannerPageLayout = new System.Windows.Forms.TableLayoutPanel();
            theDivider = new System.Windows.Forms.PictureBox();
            theMainLayout.SuspendLayout();
            theBannerPageLayout.SuspendLayout();
            this.mBannerLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mBannerLogo)).BeginInit();
            theButtonLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(theDivider)).BeginInit();
            this.SuspendLayout();
            // 
            // theMainLayout
            // 
            theMainLayout.CausesValidation = false;
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(theDivider, 0, 1);
            theMainLayout.Controls.Add(theBannerPageLayout, 0, 0);
            theMainLayout.Controls.Add(theButtonLayout, 0, 3);
            theMainLayout.Name = "theMainLayout";
            // 
            // theDivider
            // 
            resources.ApplyResources(theDivider, "theDivider");
            theDivider.Name = "theDivider";
            theDivider.TabStop = false;
            // 
            // theBannerPageLayout
            // 
            theBannerPageLayout.CausesValidation = false;
            resources.ApplyResources(theBannerPageLayout, "theBannerPageLayout");
            theBannerPageLayout.Controls.Add(this.mControlLayout, 0, 1);
            theBannerPageLayout.Controls.Add(this.mBannerLayout, 0, 0);
            theBannerPageLayout.Name = "theBannerPageLayout";
            // 
            // mControlLayout
            // 
            this.mControlLayout.BackColor = System.Drawing.SystemColors.Window;
            this.mControlLayout.CausesValidation = false;
            resources.ApplyResources(this.mControlLayout, "mControlLayout");
            this.mControlLayout.Name = "mControlLayout";
            // 
            // mBannerLayout
            // 
            resources.ApplyResources(this.mBannerLayout, "mBannerLayout");
            this.mBannerLayout.Controls.Add(this.mHeaderLabel, 0, 0);
            this.mBannerLayout.Controls.Add(this.mBannerLogo, 1, 0);
            this.mBannerLayout.Name = "mBannerLayout";
            // 
            // mHeaderLabel
            // 
            resources.ApplyResources(this.mHeaderLabel, "mHeaderLabel");
            this.mHeaderLabel.BackColor = System.Drawing.Color.Transparent;
            this.mHeaderLabel.Name = "mHeaderLabel";
            // 
            // mBannerLogo
            // 
            resources.ApplyResources(this.mBannerLogo, "mBannerLogo");
            this.mBannerLogo.Name = "mBannerLogo";
            this.mBannerLogo.TabStop = false;
            // 
            // theButtonLayout
            // 
            resources.ApplyResources(theButtonLayout, "theButtonLayout");
            theButtonLayout.Controls.Add(this.mBackButton, 2, 0);
            theButtonLayout.Controls.Add(this.mNextButton, 3, 0);
            theButtonLayout.Controls.Add(this.mCloseButton, 4, 0);
            theButtonLayout.Controls.Add(this.mOptionButton, 0, 0);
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
            // mOptionButton
            // 
            resources.ApplyResources(this.mOptionButton, "mOptionButton");
            this.mOptionButton.Name = "mOptionButton";
            this.mOptionButton.UseVisualStyleBackColor = true;
            // 
            // mToolTip
            // 
            this.mToolTip.AutomaticDelay = 0;
            this.mToolTip.AutoPopDelay = 20000;
            this.mToolTip.InitialDelay = 0;
            this.mToolTip.ReshowDelay = 100;
            // 
            // SizableWizardDialog_t
            // 
            this.AcceptButton = this.mNextButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCloseButton;
            this.Controls.Add(theMainLayout);
            this.Name = "SizableWizardDialog_t";
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            theBannerPageLayout.ResumeLayout(false);
            theBannerPageLayout.PerformLayout();
            this.mBannerLayout.ResumeLayout(false);
            this.mBannerLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mBannerLogo)).EndInit();
            theButtonLayout.ResumeLayout(false);
            theButtonLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(theDivider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
