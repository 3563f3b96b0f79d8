using System;
using System.Windows.Forms;
using Common;

namespace bc
{
    using MapDisplay;
    using TaskUI;

    partial class MapsMenu_t : ToolStripMenuItem
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        public void Shutdown()
        {
            THEMAPINTERFACE SFK = Module1.GetMapInterface();
            SFK.SelectedMapProductChanged -= new EventHandler(HandleSelectedMapProductChanged);
            SFK.InstalledProductsChanged -= new EventHandler(HandleInstalledProductsChanged);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mMapsMenuStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mBuyMapsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mInstallMapsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mMapManagerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mMapsMenuStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mManageCustomPOIsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            // 
            // mMapsMenuStripSeparator1
            // 
            this.mMapsMenuStripSeparator1.Name = "mMapsMenuStripSeparator1";
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapsMenu_t));
            resources.ApplyResources(this.mMapsMenuStripSeparator1, "mMapsMenuStripSeparator1");
            // 
            // mBuyMapsMenuItem
            // 
            this.mBuyMapsMenuItem.Name = "mBuyMapsMenuItem";
            resources.ApplyResources(this.mBuyMapsMenuItem, "mBuyMapsMenuItem");
            this.mBuyMapsMenuItem.Click += new System.EventHandler(this.HandleBuyMapsClicked);
            // 
            // mInstallMapsMenuItem
            // 
            this.mInstallMapsMenuItem.Name = "mInstallMapsMenuItem";
            resources.ApplyResources(this.mInstallMapsMenuItem, "mInstallMapsMenuItem");
            this.mInstallMapsMenuItem.Click += new System.EventHandler(this.HandleInstallMapsClicked);
            // 
            // mMapManagerMenuItem
            // 
            this.mMapManagerMenuItem.Name = "mMapManagerMenuItem";
            resources.ApplyResources(this.mMapManagerMenuItem, "mMapManagerMenuItem");
            this.mMapManagerMenuItem.Click += new System.EventHandler(this.HandleMapManagerClicked);
            // 
            // mMapsMenuStripSeparator2
            // 
            this.mMapsMenuStripSeparator2.Name = "mMapsMenuStripSeparator2";
            resources.ApplyResources(this.mMapsMenuStripSeparator2, "mMapsMenuStripSeparator2");
            // 
            // mManageCustomPOIsMenuItem
            // 
            this.mManageCustomPOIsMenuItem.Name = "mManageCustomPOIsMenuItem";
            resources.ApplyResources(this.mManageCustomPOIsMenuItem, "mManageCustomPOIsMenuItem");
            this.mManageCustomPOIsMenuItem.Click += new System.EventHandler(this.HandleManageCustomPoisClicked);

            // 
            // MapsMenu_t
            // 
            this.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mMapsMenuStripSeparator1, this.mBuyMapsMenuItem,
            this.mInstallMapsMenuItem, this.mMapManagerMenuItem, this.mMapsMenuStripSeparator2, this.mManageCustomPOIsMenuItem});
            this.DropDownOpening += new System.EventHandler(this.HandleOpening);


        }

        #region Private Methods
        private void UpdateProductListing()
        {
            // We need to clear out the between-sep stuff
            Module1.RemoveSubItems(this);
            foreach (ToolStripDropDownItem menuItem in this.DropDownItems)
                menuItem.Click += new System.EventHandler(this.HandleProductMenuItemClicked);

            this.DropDownItems.AddRange(new ToolStripItem[] {
            this.mMapsMenuStripSeparator1, this.mBuyMapsMenuItem
            , this.mInstallMapsMenuItem, this.mMapManagerMenuItem, this.mMapsMenuStripSeparator2, this.mManageCustomPOIsMenuItem});
        }

        void HandleOpening(object sender, EventArgs e)
        {
            mInstallMapsMenuItem.Visible = true;
            mInstallMapsMenuItem.Enabled = (Module1.CanInstallMaps());
            mInstallMapsMenuItem.Text = Module1.GetInstallMapsMenuText();
            mManageCustomPOIsMenuItem.Enabled = (Module1.GetGpiFileManagerInstance().CustomPOIsAvailable());
        }

        private void HandleProductMenuItemClicked(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem != null)
            {
                MapProductTag_t tag = menuItem.Tag as MapProductTag_t;
                if (tag != null)
                {
                    Module1.GetMapInterface().SelectProduct(tag.ProductId);
                }
            }
        }

        private void HandleBuyMapsClicked(object sender, EventArgs e)
        {
            Module1.OpenUrl(Module1.GetApplicationFeatures().BuyMapsUrl());
        }

        private void HandleInstallMapsClicked(object sender, EventArgs e)
        {
            Module1.InstallMaps();
        }

        private void HandleMapManagerClicked(object sender, EventArgs e)
        {
            using (MapUnlockDialog_t mapMan = new MapUnlockDialog_t(Module1.GetApplication().MainWindowHandle))
            {
                mapMan.ShowDialog();
            }
        }

        private void HandleManageCustomPoisClicked(object sender, EventArgs e)
        {
            using (GpiFileManagerDialog_t gfm = new GpiFileManagerDialog_t(Module1.GetApplication().MainWindowHandle))
            {
                gfm.ShowDialog();
            }
        }
        
        private unsafe void HandleSelectedMapProductChanged(object aSender, EventArgs aEventArgs)
        {
            THEMAPINTERFACE SFK = Module1.GetMapInterface();
            foreach (ToolStripItem stripItem in DropDownItems)
            {
                ToolStripMenuItem item = stripItem as ToolStripMenuItem;
                if (item == null)
                    break;
                bool isActive = false;
                MapProductTag_t tag = item.Tag as MapProductTag_t;
                if (tag != null && *(UTMapInterface_t.SELECTION_TYPE*)SFK.MasterProductSelection() != UTMapInterface_t.SELECTION_TYPE.eNONE)
                    isActive = (tag.ProductId == (uint)Module1.GetFeatureProduct(SFK.MasterProductSelection())->product_id);
                item.Checked = isActive;
            }
        }

        private void HandleInstalledProductsChanged(Object aSender, EventArgs aEventArgs)
        {
            UpdateProductListing();
        }
        #endregion

        #region Disposal
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                        components.Dispose();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }
        #endregion

        private System.Windows.Forms.ToolStripSeparator mMapsMenuStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mBuyMapsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mInstallMapsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mMapManagerMenuItem;
        private System.Windows.Forms.ToolStripSeparator mMapsMenuStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mManageCustomPOIsMenuItem;
        private System.ComponentModel.Container components;
    }
}
