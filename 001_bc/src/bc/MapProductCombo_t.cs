/*
 * Keeps a drop-down list of map products in step with the map interface. Initialize subscribes to
 * the interface's selection and installed-products events and builds the first listing, and
 * Shutdown detaches those handlers again. The list is rebuilt whenever the installed products
 * change, and the shown choice follows the interface's master product selection. A user's pick
 * goes back to the interface through SelectProduct, but only when it differs from the current
 * feature product, so selections made in code to follow the interface do not trigger another
 * SelectProduct.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MapDisplay;
using Common;
using TaskUI;

namespace bc
{
    partial class MapProductCombo_t : ToolStripComboBox
    {
        #region Construction
        public MapProductCombo_t()
        {
            // If InitializeComponent throws, the partly built control is disposed before the
            // exception is rethrown.
            try
            {
                InitializeComponent();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
        #endregion

        /// <summary>
        /// A drop-down list (no typing) whose choice selects the map product.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Name = "MapProductCombo_t";
            this.SelectedIndexChanged += new EventHandler(HandleMapProductComboSelection);
        }

        #region Initialization
        /// <summary>
        /// Must be called once before use: it hooks both interface events and builds the listing,
        /// which also selects the current master product if one is set.
        /// </summary>
        public void Initialize()
        {
            THEMAPINTERFACE SFK = Module1.GetMapInterface();
            SFK.SelectedMapProductChanged += new EventHandler(HandleSelectedMapProductChanged);
            SFK.InstalledProductsChanged += new EventHandler(HandleInstalledProductsChanged);
            UpdateProductListing();
        }

        public void Shutdown()
        {
            THEMAPINTERFACE SFK = Module1.GetMapInterface();
            // Removing a freshly created delegate works because delegates for the same method and
            // target compare equal, so this detaches the handlers that Initialize added.
            SFK.SelectedMapProductChanged -= new EventHandler(HandleSelectedMapProductChanged);
            SFK.InstalledProductsChanged -= new EventHandler(HandleInstalledProductsChanged);
        }
        #endregion

        #region Disposal
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is disposed inside try so that base.Dispose still runs if that call
                // throws.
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

        #region Private Methods
        /// <summary>
        /// Rebuilds the items. Every active product except the installed one is added while Sorted
        /// is on, and the installed product is then placed first. The item whose ProductId equals
        /// the master selection's feature product becomes selected; with eNONE no item is selected
        /// after the Clear.
        /// </summary>
        private unsafe void UpdateProductListing()
        {
            MapProductTag_t installedMapTag = null;

            MapProductTag_t activeMapTag = null;
            this.BeginUpdate();
            this.Items.Clear();
            this.Sorted = true;

            foreach (MapProductTag_t tag in Module1.GetSortedActiveMapProductTagCollection())
            {
                // Example: with installed product id 7 and active products 3, 7 and 9, items 3 and
                // 9 are added here and 7 is held back for the top slot.
                if (tag.ProductId == (uint)Module1.GetInstalledMapProduct()->product_id)
                    installedMapTag = tag;
                else
                {
                    Items.Add(tag);
                    // The selection type is checked first, so the feature product's product_id is
                    // dereferenced only when a master selection exists.
                    if (*(UTMapInterface_t.SELECTION_TYPE*)Module1.GetMapInterface().MasterProductSelection() != UTMapInterface_t.SELECTION_TYPE.eNONE)
                        if (tag.ProductId == (uint)Module1.GetFeatureProduct(Module1.GetMapInterface().MasterProductSelection())->product_id)
                            activeMapTag = tag;
                }
            }

            // Turning Sorted off keeps the order already built and lets the Insert below put the
            // installed product at index 0.
            this.Sorted = false;

            if (installedMapTag != null)
            {
                this.Items.Insert(0, installedMapTag);
                if (*(UTMapInterface_t.SELECTION_TYPE*)Module1.GetMapInterface().MasterProductSelection() != UTMapInterface_t.SELECTION_TYPE.eNONE)
                {
                    tdb.Product_t* master = Module1.GetFeatureProduct(Module1.GetMapInterface().MasterProductSelection());
                    if (installedMapTag.ProductId == (uint)master->product_id)
                        activeMapTag = installedMapTag;
                }
            }

            // Setting SelectedItem raises SelectedIndexChanged, but the handler finds the same id
            // as the feature product and does not call SelectProduct.
            if (activeMapTag != null)
                this.SelectedItem = activeMapTag;

            // The tool width is reset for the new items with GrowOnly, the WinForms mode in which
            // a size can grow but not shrink.
            Module1.ResetToolSize(this.ComboBox, AutoSizeMode.GrowOnly);
            this.EndUpdate();
        }

        /// <summary>
        /// The feature product is read only after the eNONE check, so this pointer is not
        /// dereferenced when nothing is selected.
        /// </summary>
        private unsafe void HandleMapProductComboSelection(object sender, EventArgs e)
        {
            THEMAPINTERFACE SFK = Module1.GetMapInterface();
            tdb.Product_t* featProd = null;
            uint FeatureProductID = 0;
            MapProductTag_t item = this.SelectedItem as MapProductTag_t;

            if (item != null)
            {
                if(*(UTMapInterface_t.SELECTION_TYPE*)SFK.MasterProductSelection() != UTMapInterface_t.SELECTION_TYPE.eNONE)
                {
                    featProd = Module1.GetFeatureProduct(SFK.MasterProductSelection());
                    FeatureProductID = (uint)featProd->product_id;
                    // Skipping equal ids means a selection set in code to match the feature
                    // product does not call SelectProduct again.
                    if (item.ProductId != FeatureProductID)
                        SFK.SelectProduct(item.ProductId);
                }
            }
        }

        /// <summary>
        /// Follows a selection change made elsewhere: the first item whose id matches the master's
        /// feature product becomes selected. If the selection is eNONE or no item matches, the
        /// current choice stays.
        /// </summary>
        private unsafe void HandleSelectedMapProductChanged(object aSender, EventArgs aEventArgs)
        {
            THEMAPINTERFACE SFK = Module1.GetMapInterface();
            foreach (object item in Items)
            {
                MapProductTag_t tag = item as MapProductTag_t;
                if (tag == null) continue;
                if ((*(UTMapInterface_t.SELECTION_TYPE*)SFK.MasterProductSelection() != UTMapInterface_t.SELECTION_TYPE.eNONE) && 
                    (tag.ProductId == (uint)Module1.GetFeatureProduct(SFK.MasterProductSelection())->product_id))
                {
                    SelectedItem = tag;
                    break;
                }
            }
        }

        /// <summary>
        /// Both the list and its selection are rebuilt from scratch rather than patched.
        /// </summary>
        private void HandleInstalledProductsChanged(Object aSender, EventArgs aEventArgs)
        {
            UpdateProductListing();
        }
        #endregion

        private System.ComponentModel.Container components;
    }
}
