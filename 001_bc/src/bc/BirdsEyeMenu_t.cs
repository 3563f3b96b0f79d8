/*
 * Builds a drop-down menu item with two child items whose text and other properties come from
 * localized resources. One child asks the user data editor to create bird's-eye imagery and the
 * other opens a web page, while the drop-down's opening handler does nothing.
 */
namespace bc
{
    using System;
    using System.ComponentModel;
    using System.Resources;
    using System.Windows.Forms;

    internal class BirdsEyeMenu_t : ToolStripMenuItem
    {
        private ToolStripMenuItem mDownloadBirdsEyeMenuItem;
        private Container components;

        public BirdsEyeMenu_t()
            : base()
        {
            // this call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// ApplyResources looks up each item's properties by the name passed in, and "$this"
        /// targets the menu itself, so these keys must match the resource file; the download item
        /// is listed first in the drop-down.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BirdsEyeMenu_t));
            this.mDownloadBirdsEyeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem theWhatIsBirdsEyeMenuItem = new System.Windows.Forms.ToolStripMenuItem();

            // 
            // theWhatIsBirdsEyeMenuItem
            // 
            theWhatIsBirdsEyeMenuItem.Name = "theWhatIsBirdsEyeMenuItem";
            resources.ApplyResources(theWhatIsBirdsEyeMenuItem, "theWhatIsBirdsEyeMenuItem");

            theWhatIsBirdsEyeMenuItem.Click += new System.EventHandler(this.HandleWhatIsBirdsEyeClicked);

            // 
            // mDownloadBirdsEyeMenuItem
            // 
            resources.ApplyResources(mDownloadBirdsEyeMenuItem, "mDownloadBirdsEyeMenuItem");
            mDownloadBirdsEyeMenuItem.Name = "mDownloadBirdsEyeMenuItem";

            mDownloadBirdsEyeMenuItem.Click += new System.EventHandler(this.HandleDownloadBirdsEyeClicked);

            // 
            // theMainToolStripMenu
            // 
            this.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mDownloadBirdsEyeMenuItem,
            theWhatIsBirdsEyeMenuItem});

            resources.ApplyResources(this, "$this");

            DropDownOpening += new EventHandler(this.HandleOpening);
        }

        private void HandleOpening(object Sender, EventArgs Args)
        {
        }

        private void HandleDownloadBirdsEyeClicked(object sender, System.EventArgs e)
        {
            Module1.GetUserDataEditor().CreateBirdsEyeImagery();
        }

        private void HandleWhatIsBirdsEyeClicked(object aSender, System.EventArgs aArgs)
        {
            Module1.OpenLink("https://www.mapvendor.example/birdseye");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
