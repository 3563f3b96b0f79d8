/*
 * Shows photo uploads as owner-drawn list rows, each with a 60 by 60 thumbnail on the left and the
 * photo's name above its status. FillPhotos rebuilds the rows from a list of PhotoUpload_t,
 * keeping each upload in its item's Tag and its thumbnail in SmallImageList. OnDrawItem reads both
 * back, so a row's ImageIndex must point into that same image list. The fonts for the name and the
 * status are created and disposed again for every row drawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;

namespace bc
{
    internal class PhotoUploadList_t : System.Windows.Forms.ListView
    {
        public PhotoUploadList_t()
            :
            base()
        {
            Boolean initialized = false;
            try
            {
                System.Drawing.Size thumbnailSize;
                // In Details view the small image list height also sets the row height, so these
                // 60 pixel thumbnails make the tall rows that OnDrawItem fills.
                SmallImageList = new System.Windows.Forms.ImageList();
                SmallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
                thumbnailSize = new System.Drawing.Size(60, 60);
                SmallImageList.ImageSize = thumbnailSize;
                DoubleBuffered = true;
                // OwnerDraw makes the control call OnDrawItem for each row instead of drawing the
                // items itself.
                OwnerDraw = true;
                FullRowSelect = true;
                MultiSelect = false;
                initialized = true;
            }
            finally
            {
                if ((!initialized))
                {
                    {
                        base.Dispose(true);
                    }
                }
            }
        }

        private void ReleaseResources()
        {
        }

        public void FillPhotos(List<PhotoUpload_t> aPhotoUploads)
        {
            List<PhotoUpload_t>.Enumerator photoEnumerator;
            System.Windows.Forms.ListViewItem item;
            PhotoUpload_t photo;
            string itemText = null;
            // BeginUpdate and EndUpdate stop redraws while the rows are cleared and refilled, so
            // the list changes in one repaint.
            BeginUpdate();
            Items.Clear();
            // Items without a photo have no image index, so drawing leaves their image area empty.
            Module1.wtt(SmallImageList);
            // An empty list adds no rows, while a null list throws at Count. The do-while after
            // the first successful MoveNext visits each upload once.
            if ((aPhotoUploads.Count > 0))
            {
                photoEnumerator = aPhotoUploads.GetEnumerator();
                if (photoEnumerator.MoveNext())
                {
                    do
                    {
                        photo = photoEnumerator.Current;
                        item = new System.Windows.Forms.ListViewItem();
                        item.Tag = photo;
                        // Text holds the longer of Name and Status, with Name winning a tie:
                        // "a.jpg" (5 characters) and "Uploaded" (8) give "Uploaded". OnDrawItem
                        // draws both strings from the Tag, not from Text.
                        if ((photo.Name.Length >= photo.Status.Length))
                        {
                            itemText = photo.Name;
                        }
                        else
                        {
                            itemText = photo.Status;
                        }
                        item.Text = itemText;
                        if (photo.HasImage)
                        {
                            // Reading Count before Add makes the index the slot that Add fills:
                            // with two images already stored, this item gets 2 and its thumbnail
                            // becomes Images[2].
                            item.ImageIndex = SmallImageList.Images.Count;
                            SmallImageList.Images.Add(photo.Image);
                        }
                        else
                        {
                            // An index of -1 makes OnDrawItem skip DrawImage for this row.
                            item.ImageIndex = -1;
                        }
                        Items.Add(item);
                    }
                    while (photoEnumerator.MoveNext());
                }
            }
            // Runs even when no rows were added.
            Module1.muz(Columns[0], System.Windows.Forms.AutoSizeMode.GrowOnly);
            EndUpdate();
        }

        protected override void OnDrawItem(System.Windows.Forms.DrawListViewItemEventArgs aArgs)
        {
            clr.bhc nameFont = null;
            clr.bhc statusFont = null;
            // If creating the status font fails, the outer finally disposes nameFont. On success,
            // the last line disposes it instead, so each path disposes it once.
            Module1.CreatePhotoNameFont(ref nameFont, this);
            Boolean nameFontDone = false;
            try
            {
                Module1.CreatePhotoStatusFont(ref statusFont, this);
                Boolean statusFontDone = false;
                try
                {
                    System.Drawing.Rectangle itemBounds = aArgs.Bounds;
                    // Trace for bounds of 300 by 66 at the origin. Inflating by -3 gives
                    // (3,3,294,60), and the image takes (3,3,57,57). The name starts at x 66, y 6,
                    // with width 231. With a name height of 15, the status starts at y 28.
                    itemBounds.Inflate(-3, -3);
                    Int32 imageWidth = SmallImageList.ImageSize.Width;
                    Int32 imageHeight = SmallImageList.ImageSize.Height;
                    System.Drawing.Rectangle imageBounds = itemBounds;
                    imageBounds.Width = imageWidth - 3;
                    imageBounds.Height = imageHeight - 3;
                    // Tag must hold a PhotoUpload_t, as FillPhotos sets for each item; any other
                    // Tag makes this cast throw.
                    PhotoUpload_t photo = (PhotoUpload_t)aArgs.Item.Tag;
                    // Heights are measured with the same fonts used to paint, so each text
                    // rectangle fits its rendered line.
                    Int32 nameHeight = (Int32)aArgs.Graphics.MeasureString(photo.Name, nameFont.Get()).Height;
                    Int32 statusHeight = (Int32)aArgs.Graphics.MeasureString(photo.Status, statusFont.Get()).Height;
                    System.Drawing.Rectangle nameBounds = itemBounds;
                    nameBounds.Height = nameHeight;
                    nameBounds.X += imageWidth + 3;
                    nameBounds.Width -= imageWidth + 3;
                    nameBounds.Y += 3;
                    System.Drawing.Rectangle statusBounds = nameBounds;
                    statusBounds.Height = statusHeight;
                    statusBounds.Y += nameBounds.Height + 7;
                    System.Drawing.Brush textBrush;
                    System.Drawing.Brush backBrush;
                    // Selected rows use the system highlight colours; other rows use the item's
                    // own fore and back colours.
                    if (aArgs.Item.Selected)
                    {
                        textBrush = new System.Drawing.SolidBrush(System.Drawing.SystemColors.HighlightText);
                        backBrush = new System.Drawing.SolidBrush(System.Drawing.SystemColors.Highlight);
                    }
                    else
                    {
                        textBrush = new System.Drawing.SolidBrush(aArgs.Item.ForeColor);
                        backBrush = new System.Drawing.SolidBrush(aArgs.Item.BackColor);
                    }
                    // Background and border use the full Bounds, not the inflated ones, so the 3
                    // pixel margin is painted too.
                    aArgs.Graphics.FillRectangle(backBrush, aArgs.Bounds);
                    aArgs.Graphics.DrawString(photo.Name, nameFont.Get(), textBrush, nameBounds);
                    aArgs.Graphics.DrawString(photo.Status, statusFont.Get(), textBrush, statusBounds);
                    if (aArgs.Item.ImageIndex >= 0)
                    {
                        aArgs.Graphics.DrawImage(SmallImageList.Images[aArgs.Item.ImageIndex], imageBounds);
                    }
                    aArgs.Graphics.DrawRectangle(System.Drawing.Pens.LightGray, aArgs.Bounds);
                    // Called after the custom painting, so DrawItem subscribers draw on top of it.
                    base.OnDrawItem(aArgs);
                    statusFontDone = true;
                }
                finally
                {
                    if ((!statusFontDone))
                    {
                        statusFont.Dispose();
                    }
                }
                statusFont.Dispose();
                nameFontDone = true;
            }
            finally
            {
                if ((!nameFontDone))
                {
                    nameFont.Dispose();
                }
            }
            nameFont.Dispose();
        }

        protected override void OnSizeChanged(System.EventArgs aArgs)
        {
            // Called before base.OnSizeChanged, so it runs before SizeChanged subscribers see the
            // new size.
            Module1.GetApplication().ExpandDoubleBufferContextMaximumSize(this);
            base.OnSizeChanged(aArgs);
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(Boolean A_0)
        {
            if (A_0)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    // In finally so base disposal runs even if ReleaseResources throws.
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }
    }

}
