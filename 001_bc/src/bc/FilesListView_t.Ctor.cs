/*
 * Builds the link list's parts. A background worker reports progress as it makes row images, and a
 * 64 by 64, 32-bit image list starts with the file icons. A context menu holds the link actions, a
 * "No links" label is added, and file drops are allowed. The image list and context menu are
 * created in mComponents, so disposing that container releases them. mItemTags and
 * mIconDictionary, a string-to-index map, start empty.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    partial class FilesListView_t
    {
        /// <summary>
        /// A large-icon list of links that loads its rows on a background worker, with the empty
        /// message, drops of files and addresses, and the menu (add file or web link, edit,
        /// delete, view).
        /// </summary>
        public FilesListView_t()
        {
            mComponents = new Container();
            mItemTags = new List<ItemImageTag_t>();
            mIconDictionary = new Dictionary<string, int>();

            mImageCreator = new BackgroundWorker();
            // Progress reports let rows be updated as images are made, before the whole run ends.
            mImageCreator.WorkerReportsProgress = true;
            mImageCreator.WorkerSupportsCancellation = true;
            mImageCreator.DoWork += HandleImageCreateStarting;
            mImageCreator.ProgressChanged += HandleImageCreateProgressChanged;
            mImageCreator.RunWorkerCompleted += HandleImageCreateCompleted;

            mLargeImageList = new ImageList(mComponents);
            mLargeImageList.ColorDepth = ColorDepth.Depth32Bit;
            mLargeImageList.ImageSize = new Size(64, 64);
            Module1.LoadFileIcons(mLargeImageList);
            LargeImageList = mLargeImageList;

            mAddFileMenu = new ToolStripMenuItem("Add File Link", null, HandleAddFile);
            mAddUrlMenu = new ToolStripMenuItem("Add Web Link", null, HandleAddWebLink);
            mEditLinkMenu = new ToolStripMenuItem("Edit Link", null, HandleEditLink);
            mDeleteLinkMenu = new ToolStripMenuItem("Delete Link", null, HandleDeleteLink);
            mViewLinkMenu = new ToolStripMenuItem("View Link", null, HandleViewLink);
            mContextMenu = new ContextMenuStrip(mComponents);
            // The menu order differs from creation order: view sits between the two add items and
            // edit.
            mContextMenu.Items.AddRange(new ToolStripItem[] { mAddFileMenu, mAddUrlMenu, mViewLinkMenu, mEditLinkMenu, mDeleteLinkMenu });
            mContextMenu.Opening += HandleMenuOpening;
            ContextMenuStrip = mContextMenu;

            mMessage = new Label();
            mMessage.AutoSize = true;
            mMessage.Text = "No links";
            Controls.Add(mMessage);

            AllowDrop = true;
            KeyDown += HandleKeyDown;
        }
    }
}
