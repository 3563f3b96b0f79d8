/*
 * Builds the directions list: a virtual, owner-drawn ListView whose rows are supplied on request
 * from a RouteDirectionsListCache_t. The cache events are hooked first, so the list hears about
 * cache changes from the start. The menus and image list are placed in mComponents so they are
 * disposed together. Columns are set up last, once the menus exist.
 */
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    partial class RouteDirectionsList_t
    {
        /// <summary>
        /// A virtual, owner-drawn details list whose rows come from the directions cache, with the
        /// item menu (animate, copy, select all, show on map) and the header menu (reset headers).
        /// </summary>
        public RouteDirectionsList_t()
        {
            mComponents = new System.ComponentModel.Container();
            mCache = new RouteDirectionsListCache_t();
            mCache.BeforeDisplayCacheChanged += HandleBeforeDisplayCacheChanged;
            mCache.DisplayCacheChanged += HandleDisplayCacheChanged;
            // The bold font is derived from the control's font at construction; a later change to
            // Font does not update it.
            mBoldItemFont = new Font(Font, FontStyle.Bold);

            View = View.Details;
            // In virtual mode the ListView holds no items of its own and asks RetrieveVirtualItem
            // for each row, so that handler must be attached for rows to appear.
            VirtualMode = true;
            OwnerDraw = true;
            FullRowSelect = true;
            HideSelection = false;
            RetrieveVirtualItem += HandleRetrieveVirtualItem;

            mMenuImages = new ImageList(mComponents);
            mAnimateMenuItem = new ToolStripMenuItem("Animate", null, HandleAnimateClicked);
            mCopyMenuItem = new ToolStripMenuItem("Copy", null, HandleCopyClicked);
            mSelectAllMenuItem = new ToolStripMenuItem("Select All", null, HandleSelectAllClicked);
            mShowOnMapMenuItem = new ToolStripMenuItem("Show on Map", null, HandleShowOnMapClicked);
            mToolStripSeparator1 = new ToolStripSeparator();
            mToolStripSeparator2 = new ToolStripSeparator();
            mContextMenu = new ContextMenuStrip(mComponents);
            mContextMenu.ImageList = mMenuImages;
            mContextMenu.Items.AddRange(new ToolStripItem[] { mAnimateMenuItem, mToolStripSeparator1, mCopyMenuItem, mSelectAllMenuItem, mToolStripSeparator2, mShowOnMapMenuItem });
            mContextMenu.Opening += HandleMenuOpening;
            ContextMenuStrip = mContextMenu;

            mResetHeadersMenuItem = new ToolStripMenuItem("Reset Headers", null, HandleResetHeadersClicked);
            mHeaderContextMenu = new ContextMenuStrip(mComponents);
            // The header menu is only built here; this constructor does not assign it to any
            // control.
            mHeaderContextMenu.Items.Add(mResetHeadersMenuItem);

            InitializeColumns();
        }
    }
}
