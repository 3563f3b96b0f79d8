/*
 * Shows a list of links to files and web addresses; each row keeps its full path or address string
 * in the item's Tag and a short label as its text. Rows come from drag and drop, the add-file and
 * add-address dialogs, in-place editing, or a full rebuild through the List setter. A rebuild runs
 * on the mImageCreator worker, which builds ItemImageTag_t objects off the UI thread and passes
 * each one through ReportProgress so the progress handler can insert it. Every inserted row goes
 * through InsertNewItemTag, which registers its picture in mLargeImageList and keeps its tag in
 * mItemTags. Changes are announced through ListChanged, or through FileLinkAdded for files added
 * to a list bound to a WaypointTag_t, and both announcements also refresh the empty-list message.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Collections.Generic;
using System.ComponentModel;
	
using AppLifeCycle;
using NativeInterop;

namespace bc
{
    /// <summary>
    /// List view of linked files and web addresses.
    /// </summary>
    internal partial class FilesListView_t : ListView
    {
        /// <summary>
        /// A double-click opens the selected link, or offers to edit it when it has no stored
        /// location; the base call runs first so DoubleClick subscribers still get the event.
        /// </summary>
        protected override void OnDoubleClick(EventArgs aEventArgs)
        {
            base.OnDoubleClick(aEventArgs);

            OpenLink();
        }

        /// <summary>
        /// Drops are accepted only when the list is editable: a file drop always gets the link
        /// effect, while dragged text gets it only if Module1.ParseLinkUri turns it into a Uri.
        /// Leaving Effect at None here is what keeps OnDragDrop from running on a read-only list,
        /// because that method does not check mReadOnly itself.
        /// </summary>
        protected override void OnDragEnter(DragEventArgs aArgs)
        {
            base.OnDragEnter(aArgs);

            if (!mReadOnly)
            {
                if (aArgs.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    aArgs.Effect = DragDropEffects.Link;
                }
                else if (aArgs.Data.GetDataPresent(DataFormats.StringFormat))
                {
                    string URLData = (string)aArgs.Data.GetData(DataFormats.StringFormat);

                    if (Module1.ParseLinkUri(URLData) != null)
                        aArgs.Effect = DragDropEffects.Link;
                }
            }
        }

        /// <summary>
        /// Adds each dropped file as its own row, greyed when the path does not exist. Dropped text
        /// becomes one row: a file row when the parsed Uri is a file Uri, and a web row otherwise.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs aArgs)
        {
            base.OnDragDrop(aArgs);

            if (aArgs.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] LocalNames = (string[])aArgs.Data.GetData(DataFormats.FileDrop);

                for (int Index = 0; Index < LocalNames.Length; Index++)
                {
                    ItemImageTag_t Tag;

                    FileInfo TempInfo = new FileInfo(LocalNames[Index]);

                    if (TempInfo.Exists)
                    {
                        Tag = CreateValidFileItem(TempInfo);
                    }
                    else
                    {
                        Tag = CreateInvalidFileItem(TempInfo);
                    }

                    if (Tag != null)
                    {
                        InsertNewItemTag(Tag);
                    }
                }

                // ListChanged is raised once for the whole batch of dropped files, not once per
                // file.
                OnListChanged();
            }
            else if (aArgs.Data.GetDataPresent(DataFormats.StringFormat))
            {
                ItemImageTag_t Tag;

                FileInfo TempInfo;

                string TempLocal = (string)aArgs.Data.GetData(DataFormats.StringFormat);

                Uri TempUri = Module1.ParseLinkUri(TempLocal);

                if (TempUri != null)
                {
                    // A file Uri is converted back to its local path, so the row stores the same
                    // kind of string as a dropped file.
                    if (TempUri.IsFile)
                    {
                        TempInfo = new FileInfo(TempUri.LocalPath);

                        if (TempInfo.Exists)
                        {
                            Tag = CreateValidFileItem(TempInfo);
                        }
                        else
                        {
                            Tag = CreateInvalidFileItem(TempInfo);
                        }
                    }
                    else
                    {
                        Tag = CreateWebLinkItem(TempUri);
                    }

                    if (Tag != null)
                    {
                        InsertNewItemTag(Tag);

                        OnListChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Ctrl+Z and Ctrl+Y go to the shared user-data editor's Undo and Redo, so undo still works
        /// while this list has focus; other Ctrl keys fall through.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.Z:
                        e.Handled = true;

                        Module1.GetUserDataEditor().Undo();
                        break;

                    case Keys.Y:
                        e.Handled = true;

                        Module1.GetUserDataEditor().Redo();
                        break;
                }
            }
        }

        /// <summary>
        /// Adds a file chosen in the dialog. Unlike the other add paths, it reports through
        /// OnFileLinkAdded with the stored full path, so a list bound to a Waypoint gets
        /// FileLinkAdded instead of ListChanged.
        /// </summary>
        public void AddNewFile()
        {
            ItemImageTag_t Tag = GetFileItem();

            if (Tag != null)
            {
                InsertNewItemTag(Tag);

                string Value = Tag.ListViewItem.Tag.ToString();

                OnFileLinkAdded(Value);
            }
        }

        /// <summary>
        /// Adds a typed web address. A cancelled dialog, blank text or text that does not parse
        /// leaves the list and its listeners untouched.
        /// </summary>
        public void AddNewWebLink()
        {
            Uri WebLink = GetWebLinkUri();

            if (WebLink != null)
            {
                InsertNewItemTag(CreateWebLinkItem(WebLink));

                OnListChanged();
            }
        }

        /// <summary>
        /// Acts only when exactly one row is selected. A row with a stored location is opened
        /// through Module1.OpenFileLink; a row without one is offered for editing unless the list
        /// is read-only.
        /// </summary>
        public void OpenLink()
        {
            if (SelectedItems.Count == 1)
            {
                if (SelectedItems[0].Tag != null)
                {
                    object Value = SelectedItems[0].Tag;

                    if (Value != null)
                    {
                        Module1.OpenFileLink(Value.ToString());
                    }
                }
                else if (!ReadOnly)
                {
                    EditLink();
                }
            }
        }

        /// <summary>
        /// Returns the links as strings in row order, taking each row's stored location and falling
        /// back to its visible text when the Tag is null. Each call builds a new list.
        /// </summary>
        public List<string> List
        {
            get
            {
                List<string> LocalList = new List<string>();

                for (int Index = 0; Index < this.Items.Count; Index++)
                {
                    if (this.Items[Index].Tag != null)
                    {
                        // The cast expects every stored location to be a string, which is what all
                        // the row builders set.
                        LocalList.Add((string)this.Items[Index].Tag);
                    }
                    else
                    {
                        LocalList.Add(this.Items[Index].Text);
                    }
                }

                return LocalList;
            }
            set
            {
                // The rebuild is skipped when the new list has the same count and contains every
                // current entry, so order is not compared: with rows x,y, setting y,x changes
                // nothing.
                List<string> CurrentList = this.List;

                bool Matches = false;

                if ((value != null) && (value.Count == CurrentList.Count))
                {
                    Matches = true;

                    for (int Index = 0; (Index < CurrentList.Count) && Matches; Index++)
                    {
                        Matches = value.Contains(CurrentList[Index]);
                    }

                    if (Matches)
                    {
                        return;
                    }
                }

                // Any other value, including null, goes to UpdateList; null only refreshes the
                // empty-list message and keeps the rows.
                UpdateList(value);
            }
        }

        /// <summary>
        /// Changing the flag rebuilds the rows from their current strings through UpdateList;
        /// setting the same value does nothing.
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                if (mReadOnly != value)
                {
                    mReadOnly = value;

                    UpdateList(this.List);
                }
            }
            get
            {
                return mReadOnly;
            }
        }

        /// <summary>
        /// The main multi cast delegate of the ListView.
        /// </summary>
        public event EventHandler ListChanged;

        /// <summary>
        /// Raised only from OnFileLinkAdded, with CollectionChangeEventArgs that name the added
        /// path.
        /// </summary>
        public event EventHandler FileLinkAdded;

        /// <summary>
        /// Worker-thread half of a rebuild: turns each string into a row tag and passes it to
        /// ReportProgress, whose handler inserts it. A string that parses as a non-file Uri becomes
        /// a web row; anything else is treated as a path, valid or greyed depending on whether it
        /// exists. A null or empty entry produces no tag, but progress is still reported for it
        /// with a null state.
        /// </summary>
        private void AddAllImages(List<string> aLinksList, BackgroundWorker aWorker)
        {
            if (aLinksList != null)
            {
                ItemImageTag_t Tag = null;

                int Percent = 0;

                foreach (string ListElement in aLinksList)
                {
                    // Cancellation is checked before and after building a tag, so a cancelled
                    // rebuild stops promptly; at the second check, the tag that will no longer be
                    // reported is disposed.
                    if (aWorker.CancellationPending)
                    {
                        break;
                    }

                    Tag = null;

                    if (!string.IsNullOrEmpty(ListElement))
                    {
                        Uri WebLink = Module1.ParseNonFileUri(ListElement);

                        if (WebLink != null)
                        {
                            Tag = CreateWebLinkItem(WebLink);
                        }
                        else
                        {
                            FileInfo TempFileInfo = new FileInfo(ListElement);

                            if (TempFileInfo.Exists)
                            {
                                Tag = CreateValidFileItem(TempFileInfo);
                            }
                            else
                            {
                                Tag = CreateInvalidFileItem(TempFileInfo);
                            }
                        }
                    }

                    if (aWorker.CancellationPending)
                    {
                        if (Tag != null)
                        {
                            Tag.Dispose();
                        }

                        break;
                    }

                    // Progress is multiplied by 100 before dividing so integer division gives a
                    // percentage: with 4 entries the reports are 25, 50, 75 and 100.
                    Percent += 100;

                    aWorker.ReportProgress(Percent / aLinksList.Count, Tag);
                }
            }
        }

        /// <summary>
        /// This hides the empty message if there are items to display.
        /// If there are no items it then displays the empty message.
        /// </summary>
        private void CheckMessageVisibility()
        {
            mMessage.Visible = (0 == this.Items.Count);
        }

        /// <summary>
        /// Builds a row for an existing file, labelled with its name and storing its full path, and
        /// loads a 64-pixel thumbnail through Module1.LoadThumbnailWithFallback. When no thumbnail
        /// image comes back, the file-type icon is used instead and IconExtension is set, which
        /// marks the tag as an icon for ResolveTagImage.
        /// </summary>
        private ItemImageTag_t CreateValidFileItem(FileInfo theInfo)
        {
            ListViewItem NewItem = new ListViewItem(theInfo.Name, -1);
            NewItem.Tag = theInfo.FullName;
            NewItem.ToolTipText = theInfo.FullName;

            IconData TempImg = default(IconData);

            Module1.LoadThumbnailWithFallback(ref TempImg, theInfo, 64);

            ItemImageTag_t TempTag;

            try
            {
                TempTag = new ItemImageTag_t(NewItem, TempImg);
            }
            finally
            {
                // The temporary IconData is disposed whether or not the tag constructor throws.
                TempImg.Dispose();
            }

            if (TempTag.Image == null)
            {
                Image Image = null;

                // GetIconImage gives no image when this extension was already fetched;
                // ResolveTagImage then finds the shared picture by its extension key.
                NewItem.ImageIndex = GetIconImage(theInfo.Extension, out Image);
                TempTag.Image = Image;
                TempTag.IconExtension = theInfo.Extension;
            }

            return TempTag;
        }

        /// <summary>
        /// A link to a file that is not there: greyed, with its file-type icon and no thumbnail.
        /// </summary>
        private ItemImageTag_t CreateInvalidFileItem(FileInfo theInfo)
        {
            ListViewItem NewItem = new ListViewItem(theInfo.Name, -1);
            // The full path is stored even though the file is missing, so the link stays in List
            // and can still be edited.
            NewItem.Tag = theInfo.FullName;
            NewItem.ToolTipText = theInfo.FullName;
            NewItem.ForeColor = SystemColors.GrayText;

            ItemImageTag_t Tag = new ItemImageTag_t(NewItem);

            Image Image = null;

            NewItem.ImageIndex = GetIconImage(theInfo.Extension, out Image);
            Tag.Image = Image;
            Tag.IconExtension = theInfo.Extension;

            return Tag;
        }

        /// <summary>
        /// Lets the user pick a file, starting at aExistingName; null when cancelled.
        /// </summary>
        private ItemImageTag_t GetFileItem(string aExistingName)
        {
            using (OpenFileDialog Dialog = new OpenFileDialog())
            {
                // CheckFileExists is off so the user can pick a path that does not exist; that
                // choice becomes a greyed row.
                Dialog.CheckFileExists = false;
                Dialog.FileName = aExistingName;

                if (Dialog.ShowDialog(FindForm()) != DialogResult.OK)
                {
                    return null;
                }

                FileInfo Info = new FileInfo(Dialog.FileName);

                return Info.Exists ? CreateValidFileItem(Info) : CreateInvalidFileItem(Info);
            }
        }

        /// <summary>
        /// Asks for a web address, starting from aExistingText; null when cancelled or not a link.
        /// </summary>
        private Uri GetWebLinkUri(string aExistingText)
        {
            using (InputBox_t Input = new InputBox_t(FindForm()))
            {
                Input.Title = mAddUrlMenu.Text;
                Input.Prompt = mAddUrlMenu.Text;
                Input.DefaultResponse = aExistingText;

                // Input that is only whitespace counts as cancelled. The trimmed text is then
                // parsed, and ParseLinkUri's null result for unusable text is passed on to the
                // caller.
                if (Input.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(Input.ReturnValue.Trim()))
                {
                    return null;
                }

                return Module1.ParseLinkUri(Input.ReturnValue.Trim());
            }
        }

        /// <summary>
        /// Puts the tag's image in the large image list: file-type icons once per extension (keyed
        /// by it), thumbnails once per file (keyed by its location).
        /// </summary>
        private void ResolveTagImage(ItemImageTag_t aTag)
        {
            ListViewItem Item = aTag.ListViewItem;
            // An icon tag is keyed by extension, for example .pdf, so all rows of that type share
            // one image; a thumbnail is keyed by the full path held in the row's Tag.
            string Key = aTag.IsIcon ? aTag.IconExtension : Convert.ToString(Item.Tag);

            if (aTag.Image != null && !string.IsNullOrEmpty(Key))
            {
                // A thumbnail replaces any older image under the same path, so editing or
                // re-adding a file shows the newly loaded picture; an icon that is already present
                // is kept.
                if (!aTag.IsIcon && mLargeImageList.Images.ContainsKey(Key))
                {
                    mLargeImageList.Images.RemoveByKey(Key);
                }
                if (!mLargeImageList.Images.ContainsKey(Key))
                {
                    mLargeImageList.Images.Add(Key, aTag.Image);
                }
            }
            // This runs even when the tag brought no image, so a row whose extension was loaded
            // earlier still gets that shared icon.
            if (!string.IsNullOrEmpty(Key) && mLargeImageList.Images.ContainsKey(Key))
            {
                Item.ImageKey = Key;
            }
        }

        /// <summary>
        /// Stops a running image load, then frees the row tags and the designer components.
        /// </summary>
        private void DisposeComponents()
        {
            // The worker is cancelled before the tags are erased; its loop stops at its next
            // CancellationPending check.
            if (mImageCreator != null && mImageCreator.IsBusy)
            {
                mImageCreator.CancelAsync();
            }
            if (mItemTags != null)
            {
                Cli.Infrastructure.Collections.Erase(mItemTags);
            }
            if (mComponents != null)
            {
                mComponents.Dispose();
            }
        }

        /// <summary>
        /// Web rows show and store the Uri's string form and always use the .html file-type icon,
        /// so all web links share one image key.
        /// </summary>
        private ItemImageTag_t CreateWebLinkItem(Uri theWebLink)
        {
            ListViewItem NewItem = new ListViewItem(theWebLink.ToString(), -1);

            NewItem.Tag = theWebLink.ToString();
            NewItem.ToolTipText = theWebLink.ToString();

            ItemImageTag_t Tag = new ItemImageTag_t(NewItem);

            Image Image = null;

            NewItem.ImageIndex = GetIconImage(".html", out Image);
            Tag.Image = Image;
            Tag.IconExtension = ".html";

            return Tag;
        }

        /// <summary>
        /// Edits the first selected row in place, so a row must be selected before this is called.
        /// A stored location that does not parse as a non-file Uri is edited as a file, and the
        /// dialog starts at that path, or at the row text when no path is stored. Otherwise the row
        /// text goes to the address prompt. The replacement tag only carries the new values: its
        /// image is registered, and then its text, location, tooltip and image index are copied
        /// onto the existing row, which keeps its position.
        /// </summary>
        private void EditLink()
        {
            ListViewItem LocalItem = this.SelectedItems[0];

            ItemImageTag_t Tag;

            if (Module1.ParseNonFileUri(LocalItem.Tag) == null)
            {
                string LocalName = LocalItem.Text;

                if (LocalItem.Tag != null)
                {
                    LocalName = LocalItem.Tag.ToString();
                }

                Tag = GetFileItem(LocalName);
            }
            else
            {
                Tag = EditWebLinkLocation(LocalItem.Text);
            }

            if (Tag != null)
            {
                ResolveTagImage(Tag);

                LocalItem.Text = Tag.ListViewItem.Text;
                LocalItem.Tag = Tag.ListViewItem.Tag;
                LocalItem.ToolTipText = Tag.ListViewItem.ToolTipText;
                LocalItem.ImageIndex = Tag.ListViewItem.ImageIndex;

                OnListChanged();
            }
        }

        private ItemImageTag_t EditWebLinkLocation(string aExistingText)
        {
            ItemImageTag_t Tag = null;

            Uri WebLink = GetWebLinkUri(aExistingText);

            if (WebLink != null)
            {
                Tag = CreateWebLinkItem(WebLink);
            }

            return Tag;
        }

        private ItemImageTag_t GetFileItem()
        {
            return GetFileItem(string.Empty);
        }

        /// <summary>
        /// Returns the image index for a new row and hands back a file-type image only the first
        /// time an extension is seen since the last reset. A result of -1 leaves the index unset so
        /// ResolveTagImage can choose the picture by key. A result of 0 is returned, without
        /// recording the extension, when Module1.GetFileTypeImage gives no image, so a later row
        /// with that extension tries the lookup again.
        /// </summary>
        private int GetIconImage(string aFileExtension, out Image aImage)
        {
            if (mIconDictionary.ContainsKey(aFileExtension))
            {
                aImage = null;

                return -1;
            }

            aImage = Module1.GetFileTypeImage(aFileExtension);

            if (aImage != null)
            {
                mIconDictionary.Add(aFileExtension, -1);

                return -1;
            }
            else
            {
                return 0;
            }
        }

        private Uri GetWebLinkUri()
        {
            return GetWebLinkUri(string.Empty);
        }

        /// <summary>
        /// The image is registered first so the row's ImageKey names a picture already in
        /// mLargeImageList. The tag is kept in mItemTags so that ResetToDefaults and
        /// DisposeComponents pass it to Collections.Erase.
        /// </summary>
        private void InsertNewItemTag(ItemImageTag_t theItem)
        {
            ResolveTagImage(theItem);

            mItemTags.Add(theItem);
            Items.Add(theItem.ListViewItem);
        }

        /// <summary>
        /// Removes only the first selected row and raises ListChanged; nothing happens when no row
        /// is selected.
        /// </summary>
        private void PerformDeletion()
        {
            if (SelectedItems.Count != 0)
            {
                Items.Remove(SelectedItems[0]);

                OnListChanged();
            }
        }

        /// <summary>
        /// Reset the ListView to its default settings
        /// and set the text to its default value.
        /// </summary>
        private void ResetToDefaults()
        {
            // Rows, tags and the set of fetched extensions are cleared together, and then the file
            // icons are reloaded, so the next GetIconImage calls fetch each extension again.
            Items.Clear();

            Cli.Infrastructure.Collections.Erase(mItemTags);

            mIconDictionary.Clear();

            Module1.LoadFileIcons(mLargeImageList);
        }

        /// <summary>
        /// The empty-list message is updated before ListChanged is raised, so handlers see the
        /// control in its new state.
        /// </summary>
        private void OnListChanged()
        {
            CheckMessageVisibility();

            EventArgs Args = System.EventArgs.Empty;

            if (ListChanged != null)
            {
                ListChanged(this, Args);
            }
        }

        /// <summary>
        /// The result depends on the List data binding. If it is bound to a WaypointTag_t,
        /// FileLinkAdded is raised with an Add change naming the new path; if it is bound to
        /// anything else, ListChanged is raised; if there is no such binding, neither event is
        /// raised.
        /// </summary>
        private void OnFileLinkAdded(string aNewLink)
        {
            CheckMessageVisibility();

            // Check for list being part of a Waypoint.
            Binding ListBinding = this.DataBindings["List"];

            if (ListBinding != null)
            {
                if (ListBinding.DataSource is WaypointTag_t)
                {
                    EventArgs Args = new CollectionChangeEventArgs(CollectionChangeAction.Add, aNewLink);

                    if (FileLinkAdded != null)
                    {
                        FileLinkAdded(this, Args);
                    }
                }
                else
                {
                    if (ListChanged != null)
                    {
                        ListChanged(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Starts a rebuild from aList. While a rebuild is already running, the worker is cancelled
        /// and aList is parked in mPendingTask, replacing any list parked earlier, for
        /// HandleImageCreateCompleted to start. Otherwise the view is reset and the worker is
        /// started, or for an empty list only the empty-list message is refreshed.
        /// </summary>
        private void UpdateList(List<string> aList)
        {
            if (aList == null)
            {
                CheckMessageVisibility();
            }
            else if (mImageCreator.IsBusy)
            {
                mImageCreator.CancelAsync();

                mPendingTask = aList;
            }
            else
            {
                ResetToDefaults();

                if (aList.Count != 0)
                {
                    // Rows are added as the worker reports them, so the list fills in gradually.
                    mImageCreator.RunWorkerAsync(aList);
                }
                else
                {
                    CheckMessageVisibility();
                }
            }
        }

        #region Event Handlers.

        private void HandleAddFile(object sender, EventArgs e)
        {
            AddNewFile();
        }

        private void HandleAddWebLink(object sender, EventArgs e)
        {
            AddNewWebLink();
        }

        private void HandleDeleteLink(object sender, EventArgs e)
        {
            PerformDeletion();
        }

        private void HandleEditLink(object sender, EventArgs e)
        {
            EditLink();
        }

        /// <summary>
        /// Runs on the worker thread; e.Argument is the list that was passed to RunWorkerAsync.
        /// </summary>
        private void HandleImageCreateStarting(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker Worker = sender as BackgroundWorker;

            List<String> List = (List<String>)e.Argument;

            AddAllImages(List, Worker);
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that started the worker, so rows are added to
        /// the control there as each tag arrives. A null state from an empty entry is skipped.
        /// </summary>
        private void HandleImageCreateProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState is ItemImageTag_t Tag)
            {
                InsertNewItemTag(Tag);
            }
        }

        /// <summary>
        /// If UpdateList parked a list during the cancelled run, the partial rows are cleared and
        /// the parked list is loaded next. Clearing mPendingTask before the restart keeps the same
        /// list from being loaded a second time.
        /// </summary>
        private void HandleImageCreateCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (mPendingTask != null)
            {
                List<String> NewPending = mPendingTask;

                mPendingTask = null;

                ResetToDefaults();

                if (NewPending.Count != 0)
                {
                    mImageCreator.RunWorkerAsync(NewPending);
                }
            }
            else
            {
                CheckMessageVisibility();
            }
        }

        /// <summary>
        /// Enter opens the selected link, the same as a double-click.
        /// </summary>
        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;

                OpenLink();
            }

            if (e.KeyCode == Keys.Delete)
            {
                // Delete removes the selection unless the list is read-only or Ctrl and Alt are
                // both held.
                if (!mReadOnly && (!e.Control || !e.Alt))
                {
                    e.Handled = true;

                    PerformDeletion();
                }
            }
        }

        /// <summary>
        /// The menu shows the add items when nothing is selected, and the edit, delete and view
        /// items when a row is selected. Read-only mode disables every item except view, which is
        /// enabled only for a row with a stored location.
        /// </summary>
        private void HandleMenuOpening(object sender, CancelEventArgs e)
        {
            mAddFileMenu.Enabled = !ReadOnly;
            mAddUrlMenu.Enabled = !ReadOnly;
            mDeleteLinkMenu.Enabled = !ReadOnly;
            mEditLinkMenu.Enabled = !ReadOnly;
            if (0 == SelectedItems.Count)
            {
                mAddFileMenu.Visible = true;
                mAddUrlMenu.Visible = true;

                mDeleteLinkMenu.Visible = false;
                mEditLinkMenu.Visible = false;
                mViewLinkMenu.Visible = false;
            }
            else
            {
                mAddFileMenu.Visible = false;
                mAddUrlMenu.Visible = false;

                mDeleteLinkMenu.Visible = true;
                mEditLinkMenu.Visible = true;
                mViewLinkMenu.Visible = true;

                mViewLinkMenu.Enabled = (SelectedItems[0].Tag != null);
            }
        }

        /// <summary>
        /// Reached from the context menu, which shows this item only while a row is selected.
        /// </summary>
        private void HandleViewLink(object sender, EventArgs e)
        {
            object Value = SelectedItems[0].Tag;

            if (Value != null)
            {
                Module1.OpenFileLink(Value.ToString());
            }
        }

        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed clean-up runs only when disposing, and base.Dispose still runs if
            // DisposeComponents throws.
            if (disposing)
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        #region Declarations.

        private partial class ItemImageTag_t : IDisposable
        {
            #region Disposal Handling.

            /// <summary>
            /// Calls DisposeItem and then disposes the image holder, which is disposed even if
            /// DisposeItem throws.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    try
                    {
                        DisposeItem();
                    }
                    finally
                    {
                        mImage.Dispose();
                    }
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            #endregion

            /// <summary>
            /// A tag counts as an icon once an extension is set; ResolveTagImage uses this to
            /// choose the extension key over the path key.
            /// </summary>
            public bool IsIcon
            {
                get
                {
                    return !string.IsNullOrEmpty(mIconExtension);
                }
            }

            public ListViewItem ListViewItem
            {
                get { return mItem; }
                set { mItem = value; }
            }

            /// <summary>
            /// The image is held in the IconData field; setting it calls Reset on that holder.
            /// </summary>
            public Image Image
            {
                get
                {
                    return mImage.Get();
                }
                set
                {
                    mImage.Reset(value);
                }
            }

            public string IconExtension
            {
                get { return mIconExtension; }
                set { mIconExtension = value; }
            }

            #region Member data.

            private ListViewItem mItem;

            private readonly IconData mImage;

            private string mIconExtension;

            #endregion
        }

        #region Member Data.

        /// <summary>
        /// The tag of every inserted row, in insertion order.
        /// </summary>
        private List<ItemImageTag_t> mItemTags;
        /// <summary>
        /// Extensions whose file-type image has been fetched since the last reset.
        /// </summary>
        private Dictionary<String, int> mIconDictionary;

        /// <summary>
        /// The latest list requested while a rebuild was running; null when no list is waiting.
        /// </summary>
        private List<String> mPendingTask;
        /// <summary>
        /// Runs the rebuilds started by UpdateList and HandleImageCreateCompleted.
        /// </summary>
        private BackgroundWorker mImageCreator;

        private System.ComponentModel.Container mComponents;
        private ContextMenuStrip mContextMenu;
        private ImageList mLargeImageList;
        private ToolStripMenuItem mAddFileMenu;
        private ToolStripMenuItem mAddUrlMenu;
        private ToolStripMenuItem mDeleteLinkMenu;
        private ToolStripMenuItem mEditLinkMenu;
        private ToolStripMenuItem mViewLinkMenu;
        /// <summary>
        /// Blocks drops, deletion and menu edits; changed through ReadOnly.
        /// </summary>
        private bool mReadOnly;

        /// <summary>
        /// Shown while the list has no rows.
        /// </summary>
        private Label mMessage;
        #endregion

        #endregion
    }
}
