/*
 * Lists photo albums in an owner-drawn ListView with 60 by 60 cover thumbnails. FillAlbums
 * rebuilds both the items and the image list together. Each item's Tag holds its PhotoAlbum_t, and
 * its ImageIndex points into SmallImageList or is -1. OnDrawItem paints each row itself as a
 * background, the name, the description, the thumbnail and a gray border. SelectedPhotoAlbum reads
 * the Tag of the first selected item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BaseCamp.Client
{
    internal class PhotoAlbumList_t : ListView
    {
        public PhotoAlbumList_t()
        {
            // If any setup step throws, the finally block disposes the base so a half-built list
            // is released.
            bool succeeded = false;
            try
            {
                this.SmallImageList = new ImageList();
                this.SmallImageList.ColorDepth = ColorDepth.Depth32Bit;
                // OnDrawItem takes its layout from this size, so changing it moves the text column
                // too.
                this.SmallImageList.ImageSize = new Size(60, 60);
                this.DoubleBuffered = true;
                // With OwnerDraw on, the ListView calls OnDrawItem to paint rows instead of
                // drawing them itself.
                this.OwnerDraw = true;
                this.FullRowSelect = true;
                // Single selection makes SelectedItems[0] the only selected album.
                this.MultiSelect = false;
                succeeded = true;
            }
            finally
            {
                if (!succeeded)
                {
                    base.Dispose(true);
                }
            }
        }

        public void FillAlbums(List<PhotoAlbum_t> aPhotoAlbums)
        {
            // BeginUpdate and EndUpdate bracket the rebuild so the list repaints once at the end.
            this.BeginUpdate();
            this.Items.Clear();
            // Images are cleared along with the items so new indices start again at 0.
            Module1.ClearImageList(this.SmallImageList);
            if (aPhotoAlbums.Count > 0)
            {
                foreach (PhotoAlbum_t photoAlbum in aPhotoAlbums)
                {
                    ListViewItem albumItem = new ListViewItem();
                    albumItem.Tag = photoAlbum;
                    // Holds the longer of name and description, the name on a tie. For example,
                    // with name "Trip" (4) and description "Summer hikes" (12), the text is the
                    // description. OnDrawItem paints both strings, not this text.
                    albumItem.Text = photoAlbum.Name.Length >= photoAlbum.Description.Length ? photoAlbum.Name : photoAlbum.Description;
                    if (photoAlbum.HasImage)
                    {
                        // The count before the add is the index the new cover will get; with two
                        // covers already stored, this item gets index 2.
                        albumItem.ImageIndex = (this.SmallImageList.Images.Count);
                        this.SmallImageList.Images.Add(photoAlbum.AlbumCover);
                    }
                    else
                    {
                        // Albums without a cover have no image index, so OnDrawItem leaves the
                        // image area empty.
                        albumItem.ImageIndex = -1;
                    }
                    this.Items.Add(albumItem);
                }
            }
            if (this.Items.Count > 0)
            {
                // Selecting the first row gives a default selection whenever the list is not
                // empty.
                this.Items[0].Selected = true;
            }
            // GrowOnly lets the column widen to fit but never shrink.
            Module1.AutoResizeColumn(this.Columns[0], AutoSizeMode.GrowOnly);
            this.EndUpdate();
        }

        /// <summary>
        /// The caller must make sure something is selected, since indexing SelectedItems[0] on an
        /// empty selection throws.
        /// </summary>
        public PhotoAlbum_t SelectedPhotoAlbum()
        {
            return (PhotoAlbum_t)this.SelectedItems[0].Tag;
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs aArgs)
        {
            clr.AutoFont headerFont = null;
            clr.AutoFont subHeaderFont = null;
            // The fonts are created on every paint and disposed by the using blocks when the row
            // is drawn.
            Module1.CreateHeaderFont(ref headerFont, this);
            using (headerFont)
            {
                Module1.CreateSubHeaderFont(ref subHeaderFont, this);
                using (subHeaderFont)
                {
                    Rectangle clipRectangle = aArgs.Bounds;
                    // This shrinks the row by 3 on each side: bounds (0,0,300,66) become
                    // (3,3,294,60), and the thumbnail then gets (3,3,57,57).
                    clipRectangle.Inflate(-3, -3);
                    int imageSize = SmallImageList.ImageSize.Width;
                    int imageHeight = this.SmallImageList.ImageSize.Height;
                    Rectangle imageRectangle = clipRectangle;
                    imageRectangle.Width = imageSize - 3;
                    imageRectangle.Height = imageHeight - 3;
                    PhotoAlbum_t album = (PhotoAlbum_t)aArgs.Item.Tag;
                    SizeF headerSize = aArgs.Graphics.MeasureString(album.Name, headerFont.Get());
                    int headerHeight = (int)headerSize.Height;
                    SizeF subHeaderSize = aArgs.Graphics.MeasureString(album.Description, subHeaderFont.Get());
                    int subHeaderHeight = (int)subHeaderSize.Height;
                    Rectangle headerRectangle = clipRectangle;
                    headerRectangle.Height = headerHeight;
                    // Continuing that example, the header starts at X 66 with width 231 and Y 6.
                    headerRectangle.X = imageSize + headerRectangle.X + 3;
                    headerRectangle.Width = headerRectangle.Width - 3 - imageSize;
                    headerRectangle.Y = headerRectangle.Y + 3;
                    Rectangle subHeaderRectangle = headerRectangle;
                    subHeaderRectangle.Height = subHeaderHeight;
                    // The description sits 7 below the header; with a header height of 20, its Y
                    // is 20 + 6 + 7 = 33.
                    subHeaderRectangle.Y = headerRectangle.Height + subHeaderRectangle.Y + 7;
                    Brush headerBrush;
                    Brush backBrush;
                    if (aArgs.Item.Selected)
                    {
                        headerBrush = new SolidBrush(SystemColors.HighlightText);
                        backBrush = new SolidBrush(SystemColors.Highlight);
                    }
                    else
                    {
                        headerBrush = new SolidBrush(aArgs.Item.ForeColor);
                        backBrush = new SolidBrush(aArgs.Item.BackColor);
                    }
                    Rectangle backColorRect = aArgs.Bounds;
                    // The whole row is filled first so the text and thumbnail are painted over the
                    // selection or item color.
                    aArgs.Graphics.FillRectangle(backBrush, backColorRect);
                    RectangleF header = headerRectangle;
                    aArgs.Graphics.DrawString(album.Name, headerFont.Get(), headerBrush, header);
                    RectangleF subHeader = subHeaderRectangle;
                    aArgs.Graphics.DrawString(album.Description, subHeaderFont.Get(), headerBrush, subHeader);
                    // Items without a cover carry -1 and draw no image.
                    if (aArgs.Item.ImageIndex >= 0)
                    {
                        aArgs.Graphics.DrawImage(this.SmallImageList.Images[aArgs.Item.ImageIndex], imageRectangle);
                    }
                    Rectangle subItemBackRectangle = aArgs.Bounds;
                    aArgs.Graphics.DrawRectangle(Pens.LightGray, subItemBackRectangle);
                    // Calling the base lets any DrawItem subscribers still run after the custom
                    // paint.
                    base.OnDrawItem(aArgs);
                }
            }
        }

        protected override void OnSizeChanged(EventArgs aArgs)
        {
            // The double buffer context is enlarged for the new size before the base handles the
            // resize.
            Module1.GetDoubleBufferManager().ExpandDoubleBufferContextMaximumSize(this);
            base.OnSizeChanged(aArgs);
        }

    }
}
