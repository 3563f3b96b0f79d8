/*
 * Shows an adventure banner with a logo, a description, find and create buttons and a close
 * button. The two static ShouldDisplay overloads read and write the ShowAdventureSideBanner
 * application option that decides whether the banner is wanted. Find opens a search with an
 * adventure filter, and Create starts the adventure creation wizard. Close removes the display
 * group of the info tag given at construction, and ReleaseResources drops that tag reference when
 * the control is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Common;
using bc;

namespace BaseCamp.Client
{
    internal partial class AdventureSideBanner_t : UserControl
    {
        
        public static void ShouldDisplay(bool aValue)
        {
            // AdventureInfoTag_t.RemoveAction passes false here when its tag is removed.
            Module1.GetApplication().ApplicationOptions.ShowAdventureSideBanner = aValue;
        }
        
        public static bool ShouldDisplay()
        {
            return Module1.GetApplication().ApplicationOptions.ShowAdventureSideBanner;
        }
        
        /// <summary>
        /// The key handed to RemoveDisplayGroup on close; it is null after disposal.
        /// </summary>
        private InfoTag_t mInfoTag;
        
        private Label mDescription;
        
        private Button mFindButton;
        
        private Button mCreateButton;
        
        private ImageButton_t mCloseButton;
        
        /// <summary>
        /// The banner stands for the adventure display group of aInfoTag; its close button removes
        /// that group.
        /// </summary>
        public AdventureSideBanner_t(InfoTag_t aInfoTag)
        {
            this.mInfoTag = aInfoTag;
            this.InitializeComponent();
        }
        
        private void ReleaseResources()
        {
            // Dropping the reference on dispose keeps the banner from holding the tag alive.
            this.mInfoTag = null;
        }
        
        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            System.Windows.Forms.TableLayoutPanel theInnerLayout;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdventureSideBanner_t));
            System.Windows.Forms.TableLayoutPanel theMainLayout;
            System.Windows.Forms.PictureBox theLogo;
            this.mCloseButton = new ImageButton_t();
            this.mFindButton = new System.Windows.Forms.Button();
            this.mDescription = new System.Windows.Forms.Label();
            this.mCreateButton = new System.Windows.Forms.Button();
            theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            theInnerLayout = new System.Windows.Forms.TableLayoutPanel();
            theLogo = new System.Windows.Forms.PictureBox();
            theMainLayout.SuspendLayout();
            theInnerLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(theLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(this.mCloseButton, 1, 0);
            theMainLayout.Controls.Add(theInnerLayout, 0, 1);
            theMainLayout.Name = "theMainLayout";
            // 
            // mCloseButton
            // 
            resources.ApplyResources(this.mCloseButton, "mCloseButton");
            this.mCloseButton.Name = "mCloseButton";
            this.mCloseButton.Click += new System.EventHandler(this.HandleCloseButtonClick);
            // 
            // theInnerLayout
            // 
            resources.ApplyResources(theInnerLayout, "theInnerLayout");
            theMainLayout.SetColumnSpan(theInnerLayout, 2);
            theInnerLayout.Controls.Add(this.mFindButton, 0, 2);
            theInnerLayout.Controls.Add(this.mDescription, 0, 1);
            theInnerLayout.Controls.Add(theLogo, 0, 0);
            theInnerLayout.Controls.Add(this.mCreateButton, 0, 3);
            theInnerLayout.Name = "theInnerLayout";
            theInnerLayout.BackColor = Color.Transparent;
            theInnerLayout.MaximumSize = new Size(255, 0);
            // 
            // mFindButton
            // 
            resources.ApplyResources(this.mFindButton, "mFindButton");
            this.mFindButton.Name = "mFindButton";
            this.mFindButton.UseVisualStyleBackColor = true;
            this.mFindButton.Click += new System.EventHandler(this.HandleFindButtonClick);
            // 
            // mDescription
            // 
            resources.ApplyResources(this.mDescription, "mDescription");
            this.mDescription.Name = "mDescription";
            // 
            // theLogo
            // 
            resources.ApplyResources(theLogo, "theLogo");
            theLogo.Name = "theLogo";
            theLogo.TabStop = false;
            // 
            // mCreateButton
            // 
            resources.ApplyResources(this.mCreateButton, "mCreateButton");
            this.mCreateButton.Name = "mCreateButton";
            this.mCreateButton.UseVisualStyleBackColor = true;
            this.mCreateButton.Click += new System.EventHandler(this.HandleCreateButtonClick);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(theMainLayout);
            this.Name = "AdventureSideBanner_t";
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            theInnerLayout.ResumeLayout(false);
            theInnerLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(theLogo)).EndInit();
            this.ResumeLayout(false);
        }
        
        private void HandleCreateButtonClick(object sender, EventArgs e)
        {
            Module1.GetAdventureManager().CreationWizard();
        }
        
        private void HandleFindButtonClick(object sender, EventArgs e)
        {
            Module1.GetFindManager().Find(new AdventureFindFilter_t());
        }
        
        private void HandleCloseButtonClick(object sender, EventArgs e)
        {
            // Disabled before the removal so the button can't be clicked again for the same tag.
            this.mCloseButton.Enabled = false;
            Module1.GetDisplayGroupManager().RemoveDisplayGroup(this.mInfoTag);
        }
        
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    this.ReleaseResources();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
