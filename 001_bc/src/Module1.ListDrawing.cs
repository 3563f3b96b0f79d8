/*
 * Draws the rows, compact items, subitem images and column headers (with sort arrows) of
 * owner-drawn WinForms lists, and also holds helpers that work on raw native structures.
 * DrawListItem passes to DrawItemContent. DrawItemContent lays out indent, branch, image,
 * background and text from left to right by shrinking one bounds rectangle, and it calls
 * DrawItemBackground for selected rows. The unsafe helpers read and write fields at fixed byte
 * offsets inside native buffers, waypoint lists, transfers and handles, so those offsets must
 * match the native layout. Other helpers read a ";N" version suffix from file names, build a clip
 * region from image alpha, and forward progress and download events to managed objects.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ItemBase_t = bc.RenderUtilItem_t;
using RenderUtilItem_t = bc.RenderUtilItem_t;

internal partial class Module1
{
    /// <summary>
    /// Fills the row background. Unfocused enabled items get a plain fill in their back color. All
    /// other items get a window-color fill, a faint tint of the back color on top, and a one-pixel
    /// outline.
    /// </summary>
    internal static void DrawItemBackground(System.Drawing.Graphics aGraphics, System.Drawing.RectangleF aDrawingArea, RenderUtilItem_t aItem)
    {
        // The highlighted branch runs whenever the item has focus or is disabled, not only when it
        // is focused.
        if (!aItem.HasFocus && aItem.Enabled)
        {
            aGraphics.FillRectangle(aItem.BackColorBrush, aDrawingArea);
        }
        else
        {
            aGraphics.FillRectangle(SystemBrushes.Window, aDrawingArea);

            Color color = aItem.BackColor;
            // An alpha of 20 out of 255 makes the tint about 8% opaque over the window fill, so
            // the item color shows only faintly.
            Brush brush = new SolidBrush(Color.FromArgb(20, color));
            aGraphics.FillRectangle(brush, aDrawingArea);
            if (brush != null)
            {
                brush.Dispose();
            }
            Rectangle rounded = Rectangle.Round(aDrawingArea);
            // DrawRectangle covers width+1 by height+1 pixels, so shrinking by one keeps the
            // outline inside the area. For example, a 100x20 area gives a 99x19 rectangle that
            // touches pixels 0 through 99.
            rounded.Width = rounded.Width - 1;
            rounded.Height = rounded.Height - 1;
            aGraphics.DrawRectangle(aItem.BackColorPen, rounded);
        }
    }

    /// <summary>
    /// Draws one list row by using up bounds from the left: fixed indent, list indent, branch
    /// glyph, image, then text in what is left. Each step moves bounds.X right and shrinks Width,
    /// so the order of these steps decides where each piece lands.
    /// </summary>
    internal static void DrawItemContent(System.Drawing.Graphics aGraphics, System.Drawing.RectangleF aBounds, RenderUtilItem_t aItem)
    {
        System.Drawing.RectangleF bounds = aBounds;
        bounds.X = bounds.X + (float)ItemIndent;
        bounds.Width = bounds.Width - (float)ItemIndent;
        // Passed by ref so the helper can move bounds past the list indent before the branch glyph
        // is placed.
        RenderUtilItem_RenderListIndent(aGraphics, ref bounds, aItem);
        ItemBase_t.BranchStyle_t style1 = aItem.BranchStyle;
        if (style1 != ItemBase_t.BranchStyle_t.eNone)
        {
            RenderUtilItem_RenderListBranch(aGraphics, ref bounds, aItem);
        }

        if (aItem.Image != null)
        {
            // The image is drawn at its natural size at the current left edge, top-aligned to
            // bounds, with no scaling to the row height.
            System.Drawing.RectangleF imageBounds = bounds;
            imageBounds.Width = (float)aItem.Image.Width;
            imageBounds.Height = (float)aItem.Image.Height;
            Brush imageBackBrush;
            if (aItem.Enabled)
            {
                // The backing behind the image is the window color when enabled and the control
                // color when disabled.
                imageBackBrush = SystemBrushes.Window;
            }
            else
            {
                imageBackBrush = SystemBrushes.Control;
            }
            aGraphics.FillRectangle(imageBackBrush, imageBounds);

            PointF location = imageBounds.Location;
            aGraphics.DrawImage(aItem.Image, location);

            bounds.X = bounds.X + imageBounds.Width;
            bounds.Width = bounds.Width - imageBounds.Width;
        }

        if (aItem.IsSelected)
        {
            // The selected highlight covers only the space to the right of the image, not the
            // indent, branch or image.
            DrawItemBackground(aGraphics, bounds, aItem);

            if (aItem.InfoImage != null)
            {
                // The info image is drawn at the rectangle the item supplies, not at the running
                // bounds. Only the text area's width is reduced by the info image width.
                Rectangle infoImageBounds = aItem.InfoImageBounds;
                aGraphics.DrawImage(aItem.InfoImage, infoImageBounds);
                bounds.Width = bounds.Width - (float)aItem.InfoImage.Width;
            }
        }
        else
        {
            aGraphics.FillRectangle(aItem.BackColorBrush, bounds);
        }

        // While the item is being edited, no text is drawn; the background painted above still
        // shows.
        if (!aItem.IsEditing)
        {
            string text = aItem.Text;
            SizeF textSize = aGraphics.MeasureString(text, aItem.Font);
            System.Drawing.RectangleF textBounds = bounds;
            // The text box is as wide as the measured text but no wider than the space left. For
            // example, 80 px of text in 50 px of space gives 50, and EllipsisCharacter trimming
            // then shortens the text.
            textBounds.Width = Math.Min(textBounds.Width, textSize.Width);
            textBounds.Height = (float)aItem.Font.Height;

            if ((aItem.ProgressControl != null) && (aItem.ProgressControl.Enabled))
            {
                // With an enabled progress control, the helper positions both rectangles by ref
                // instead of the vertical centering below.
                RenderUtilItem_RenderListProgress(aGraphics, ref bounds, ref textBounds, aItem);
            }
            else
            {
                double top = bounds.Height;
                // Centers one line of text vertically. For example, a row height of 20 and a font
                // height of 14 give yOffset = (20 - 14) * 0.5 = 3.
                float yOffset = (float)((top - (float)aItem.Font.Height) * 0.5);
                textBounds.Y = textBounds.Y + yOffset;
                // Caps the height at the space below the offset so text stays inside the row. With
                // the numbers above, this is the smaller of 17 and the measured height.
                textBounds.Height = Math.Min(bounds.Height - yOffset, textSize.Height);
            }

            StringFormat format = new StringFormat();
            format.Trimming = StringTrimming.EllipsisCharacter;
            // Separator items draw their text in a fixed color and then hand both rectangles by
            // ref to the separator helper. Other items use the item's fore color brush.
            if (aItem.IsSeparator)
            {
                Brush separatorBrush = new SolidBrush(Color.FromArgb(0, 51, 153));
                aGraphics.DrawString(text, aItem.Font, separatorBrush, textBounds, format);
                if (separatorBrush != null)
                {
                    separatorBrush.Dispose();
                }
                RenderUtilItem_RenderListSeparator(aGraphics, ref bounds, ref textBounds);
            }
            else
            {
                aGraphics.DrawString(text, aItem.Font, aItem.ForeColorBrush, textBounds, format);
            }
        }
    }

    /// <summary>
    /// Compact form of a row. An item with an image draws only the image, indented by ItemIndent.
    /// Text is drawn only when there is no image; it stays on one line and follows TextAlign.
    /// </summary>
    internal static void DrawCompactItem(System.Drawing.Graphics aGraphics, System.Drawing.RectangleF aBounds, RenderUtilItem_t aItem)
    {
        System.Drawing.RectangleF textBounds = aBounds;
        if (aItem.Image != null)
        {
            textBounds.X = textBounds.X + (float)ItemIndent;
            textBounds.Width = textBounds.Width - (float)ItemIndent;
            // The image is drawn at its natural size at the indented left edge and the top of the
            // bounds.
            System.Drawing.PointF location = textBounds.Location;
            aGraphics.DrawImage(aItem.Image, location);
        }
        else
        {
            string text = aItem.Text;
            SizeF textSize = aGraphics.MeasureString(text, aItem.Font);
            System.Drawing.RectangleF textBounds1 = textBounds;
            textBounds1.Width = Math.Min(textBounds1.Width, textSize.Width);
            textBounds1.Height = (float)aItem.Font.Height;

            // The enabled-progress check and the centering math match DrawItemContent, with the
            // full bounds as the outer rectangle.
            if ((aItem.ProgressControl != null) && (aItem.ProgressControl.Enabled))
            {
                RenderUtilItem_RenderListProgress(aGraphics, ref textBounds, ref textBounds1, aItem);
            }
            else
            {
                double top = textBounds.Height;
                float yOffset = (float)((top - (float)aItem.Font.Height) * 0.5);
                textBounds1.Y = textBounds1.Y + yOffset;
                textBounds1.Height = Math.Min(textBounds.Height - yOffset, textSize.Height);
            }

            // NoWrap keeps the text on one line. The default Near alignment already serves the
            // Left case, so that case leaves the format unchanged.
            StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
            HorizontalAlignment align1 = aItem.TextAlign;
            switch (align1)
            {
                case HorizontalAlignment.Left:
                    {
                        break;
                    }
                case HorizontalAlignment.Right:
                    {
                        format.Alignment = StringAlignment.Far;
                        break;
                    }
                case HorizontalAlignment.Center:
                    {
                        format.Alignment = StringAlignment.Center;
                        break;
                    }
            }
            aGraphics.DrawString(text, aItem.Font, aItem.ForeColorBrush, textBounds1, format);
            if (format != null)
            {
                format.Dispose();
            }
        }
    }

    /// <summary>
    /// Draws a subitem image indented by ItemIndent, centered vertically and clipped to the cell. A
    /// direct Image takes priority over the ImageList; an ImageIndex of -1 with no Image draws
    /// nothing.
    /// </summary>
    internal static void DrawSubItemImage(System.Drawing.Graphics aGraphics, System.Drawing.RectangleF aBounds, bc.ImageSubItem_t aSubItem)
    {
        Rectangle imageBounds = Rectangle.Round(aBounds);
        imageBounds.X = imageBounds.X + ItemIndent;
        imageBounds.Width = imageBounds.Width - ItemIndent;

        if (aSubItem.Image != null)
        {
            Size imageSize = aSubItem.Image.Size;
            // Vertical centering example: a cell 24 high and an image 16 high move Y down by 4.
            // Max(0, ...) keeps a taller image from starting above the cell top.
            imageBounds.Y = Math.Max(0, (imageBounds.Height - imageSize.Height) / 2) + imageBounds.Y;
            Size imageSize1 = aSubItem.Image.Size;
            imageBounds.Width = Math.Min(imageBounds.Width, imageSize1.Width);
            Size imageSize2 = aSubItem.Image.Size;
            imageBounds.Height = Math.Min(imageBounds.Height, imageSize2.Height);
            // Skips drawing when clipping leaves zero width, for example when the column is
            // exactly ItemIndent wide.
            if (imageBounds.Width != 0)
            {
                aGraphics.DrawImage(aSubItem.Image, imageBounds);
            }
        }
        else if (aSubItem.ImageIndex != -1)
        {
            Size imageSize = aSubItem.ImageList.ImageSize;
            imageBounds.Y = Math.Max(0, (imageBounds.Height - imageSize.Height) / 2) + imageBounds.Y;
            Size imageSize1 = aSubItem.ImageList.ImageSize;
            imageBounds.Width = Math.Min(imageBounds.Width, imageSize1.Width);
            Size imageSize2 = aSubItem.ImageList.ImageSize;
            imageBounds.Height = Math.Min(imageBounds.Height, imageSize2.Height);
            if (imageBounds.Width != 0)
            {
                // ImageList.Draw stretches the list image to the given width and height, so a
                // narrow column squeezes the image rather than cropping it.
                aSubItem.ImageList.Draw(aGraphics, imageBounds.X, imageBounds.Y, imageBounds.Width, imageBounds.Height, aSubItem.ImageIndex);
            }
        }
    }

    /// <summary>
    /// Returns the rectangle to paint a subitem into. If column 0 has been moved away from display
    /// position 0, X is shifted right by the widths of the columns displayed before it. Otherwise
    /// the width is capped at the header width.
    /// </summary>
    internal static Rectangle GetSubItemBounds(System.Windows.Forms.DrawListViewSubItemEventArgs aArgs)
    {
        if (aArgs.ColumnIndex == 0)
        {
            ListView listView = aArgs.Item.ListView;
            ColumnHeader column = listView.Columns[0];
            // Example: widths 100 at display index 0 and 80 at display index 1, with column 0
            // moved to display index 2, give an offset of 180.
            if (column.DisplayIndex != 0)
            {
                Rectangle clipBounds = aArgs.Bounds;
                int offset = 0;
                foreach (ColumnHeader item in listView.Columns)
                {
                    if (item.DisplayIndex < column.DisplayIndex)
                    {
                        offset = item.Width + offset;
                    }
                }
                clipBounds.X = clipBounds.X + offset;
                return clipBounds;
            }
        }

        Rectangle bounds = aArgs.Bounds;
        // When the bounds are wider than the column header, the width is cut to the header width
        // so drawing stays inside the column.
        if (bounds.Width > aArgs.Header.Width)
        {
            Rectangle clipBounds = aArgs.Bounds;
            clipBounds.Width = aArgs.Header.Width;
            return clipBounds;
        }

        return aArgs.Bounds;
    }

    /// <summary>
    /// Draws the row content for an item the caller has already set up, including its focus and
    /// selection state.
    /// </summary>
    internal static void DrawListItem(System.Windows.Forms.DrawListViewItemEventArgs aArgs, RenderUtilItem_t aItem)
    {
        System.Drawing.RectangleF bounds = aArgs.Bounds;
        DrawItemContent(aArgs.Graphics, bounds, aItem);
    }

    /// <summary>
    /// Builds a render item from the list item, marks it selected, takes focus from the list view
    /// and editing from the flag, then paints only its background; no image or text is drawn.
    /// </summary>
    internal static void DrawItemForRename(System.Windows.Forms.DrawListViewItemEventArgs aArgs, [MarshalAs(UnmanagedType.U1)] bool aIsRenaming)
    {
        RenderUtilItem_t item = new RenderUtilItem_t(aArgs.Item);
        item.HasFocus = aArgs.Item.ListView.Focused;
        item.IsEditing = aIsRenaming;
        item.IsSelected = true;

        System.Drawing.RectangleF bounds = aArgs.Bounds;
        DrawItemBackground(aArgs.Graphics, bounds, item);
    }

    /// <summary>
    /// Default header look, with the text vertically centered.
    /// </summary>
    internal static void DrawColumnHeader(System.Windows.Forms.DrawListViewColumnHeaderEventArgs aArgs)
    {
        aArgs.DrawBackground();
        aArgs.DrawText(TextFormatFlags.VerticalCenter);
    }

    /// <summary>
    /// Draws the header and then a sort arrow. It uses the themed arrow part when visual styles
    /// define both the up and down parts; otherwise it fills a triangle near the right edge. Any
    /// order other than Ascending, including None, gets the down arrow.
    /// </summary>
    internal static void DrawColumnHeaderWithSortArrow(System.Windows.Forms.DrawListViewColumnHeaderEventArgs aArgs, System.Windows.Forms.SortOrder aSortOrder)
    {
        aArgs.DrawBackground();
        aArgs.DrawText(TextFormatFlags.VerticalCenter);

        if (Application.RenderWithVisualStyles && VisualStyleRenderer.IsElementDefined(VisualStyleElement.Header.SortArrow.SortedUp) && VisualStyleRenderer.IsElementDefined(VisualStyleElement.Header.SortArrow.SortedDown))
        {
            VisualStyleElement element1;
            if (aSortOrder == SortOrder.Ascending)
            {
                element1 = VisualStyleElement.Header.SortArrow.SortedUp;
            }
            else
            {
                element1 = VisualStyleElement.Header.SortArrow.SortedDown;
            }
            VisualStyleRenderer vsr = new VisualStyleRenderer(element1);
            Size pSize = vsr.GetPartSize(aArgs.Graphics, ThemeSizeType.True);
            Point offSet = vsr.GetPoint(PointProperty.Offset);

            // A theme offset of (0,0) centers the arrow horizontally at the header top. For
            // example, width 100 and part width 9 give x = 50 - 4 = 46.
            if (offSet.X == 0 && offSet.Y == 0)
            {
                Rectangle bounds = aArgs.Bounds;
                int x = bounds.Width / 2 - pSize.Width / 2;
                offSet = new Point(bounds.X + x, bounds.Y);
            }

            Rectangle arrowBounds = new Rectangle(offSet, pSize);
            vsr.DrawBackground(aArgs.Graphics, arrowBounds);
        }
        else
        {
            // The fallback triangle is 11x6, sits 10 px inside the right edge and is vertically
            // centered. For example, X 0, width 120 and height 24 give x = 120 - 10 - 11 = 99 and
            // y = 12 - 3 = 9.
            Size arrowSize = new Size(11, 6);
            Rectangle bounds = aArgs.Bounds;
            int y = bounds.Height / 2 - arrowSize.Height / 2;
            int arrowMargin = -10;
            int x = bounds.Right + arrowMargin - arrowSize.Width;
            Point arrowPos = new Point(x, bounds.Y + y);
            Point[] arrowPoints = new Point[3];
            if (aSortOrder == SortOrder.Ascending)
            {
                // Ascending points up: the base runs along the bottom and the apex is at the
                // middle top.
                arrowPoints[0] = new Point(arrowPos.X, arrowPos.Y + arrowSize.Height);
                int x1 = arrowSize.Width / 2;
                arrowPoints[1] = new Point(arrowPos.X + x1, arrowPos.Y);
                arrowPoints[2] = new Point(arrowPos.X + arrowSize.Width, arrowPos.Y + arrowSize.Height);
            }
            else
            {
                // Descending points down: the base runs along the top and the apex is at the
                // middle bottom.
                arrowPoints[0] = new Point(arrowPos.X, arrowPos.Y);
                int x1 = arrowSize.Width / 2;
                arrowPoints[1] = new Point(arrowPos.X + x1, arrowPos.Y + arrowSize.Height);
                arrowPoints[2] = new Point(arrowPos.X + arrowSize.Width, arrowPos.Y);
            }

            aArgs.Graphics.FillPolygon(SystemBrushes.ControlDark, arrowPoints);
        }
    }

    /// <summary>
    /// Wrapper that passes straight to FreeBuffer.
    /// </summary>
    internal static unsafe void ReleaseBuffer(Standard.ClmBuffer* buffer)
    {
        FreeBuffer(buffer);
    }

    /// <summary>
    /// The first 4-byte field holds the storage pointer. When it is non-zero, the container
    /// bookkeeping is released, the storage is deleted, and the fields at offsets 0, 4 and 8 are
    /// zeroed, so a second call does nothing.
    /// </summary>
    internal static unsafe void FreeBuffer(Standard.ClmBuffer* buffer)
    {
        if (*(int*)buffer != 0)
        {
            ReleaseContainerBase((Standard._Container_base0*)buffer);
            delete(*(int*)buffer);
            *(int*)buffer = 0;
            *(int*)((byte*)buffer + 4) = 0;
            *(int*)((byte*)buffer + 8) = 0;
        }
    }

    /// <summary>
    /// Releases the clip text by treating it as clip data.
    /// </summary>
    internal static unsafe void ReleaseClipText(win.OWClipText_t* clipText)
    {
        ReleaseClipData((win.OClipData_t*)clipText);
    }

    /// <summary>
    /// Sets Copy for display group data, or for find results that are not trail results. In every
    /// other case Effect is left as it was.
    /// </summary>
    internal static void UpdateDragEffect(System.Windows.Forms.DragEventArgs aArgs)
    {
        bool data1 = aArgs.Data.GetDataPresent(typeof(bc.DisplayGroupDataDragDrop_t));
        bool data = aArgs.Data.GetDataPresent(typeof(bc.FindResult_t));
        if (data1)
        {
            aArgs.Effect = DragDropEffects.Copy;
        }
        else if (data)
        {
            bc.FindResult_t result = aArgs.Data.GetData(typeof(bc.FindResult_t)) as bc.FindResult_t;
            // A null from the as-cast also passes this test and gives Copy.
            if (!(result is bc.TrailResult_t))
            {
                aArgs.Effect = DragDropEffects.Copy;
            }
        }
    }

    /// <summary>
    /// Copies a route id field by field. It assigns two native strings, at offsets 4 and 28,
    /// through AssignStringIfDifferent, then copies the bytes at offsets 52 and 53. It returns
    /// route, as an assignment operator does.
    /// </summary>
    internal static unsafe gdb.RouteId_t* CopyRouteId(gdb.RouteId_t* route, gdb.RouteId_t* other)
    {
        gdb.Name_t* pRhs_Name = (gdb.Name_t*)((byte*)other + 4);
        gdb.Name_t* pName = (gdb.Name_t*)((byte*)route + 4);
        AssignStringIfDifferent((Standard.NativeString*)pName, (Standard.NativeString*)pRhs_Name);
        AssignStringIfDifferent((Standard.NativeString*)((byte*)pName + 24), (Standard.NativeString*)((byte*)pRhs_Name + 24));
        *((byte*)route + 52) = *((byte*)other + 52);
        *((byte*)route + 53) = *((byte*)other + 53);
        return route;
    }

    internal static unsafe void SetProgressValue(bc.RouteDisplayModal_t* modal, uint aProgress)
    {
        // The dialog is reached through the handle at offset 4 of the modal. Progress values above
        // int.MaxValue become negative in the cast.
        GetProgressDialog((ProgressHandle*)((byte*)modal + 4)).SetProgress((int)aProgress);
    }

    internal static unsafe void SetItemText2(bc.RouteDisplayModal_t* modal, Standard.NativeString* aName)
    {
        GetProgressDialog((ProgressHandle*)((byte*)modal + 4)).SetItemText(ToManagedString(aName));
    }

    internal static unsafe void CompleteAndClose(bc.RouteDisplayModal_t* modal)
    {
        bc.RouteDisplayModal_t* pControl = (bc.RouteDisplayModal_t*)((byte*)modal + 4);
        // SetComplete runs before Close, and both look up the dialog through the same handle.
        GetProgressDialog((ProgressHandle*)pControl).SetComplete();
        GetProgressDialog((ProgressHandle*)pControl).Close();
    }

    /// <summary>
    /// Swaps the dialog held by holder. Nothing happens if it is the same object; otherwise the old
    /// dialog is disposed before the handle is pointed at the new one. Passing null disposes the
    /// current dialog and leaves the target null.
    /// </summary>
    internal static unsafe void AssignProgressDialog(msclr.ProgressHandleHolder* holder, bc.ProgressDialog_t _new_ptr)
    {
        if ((object)GetProgressDialog((ProgressHandle*)holder) != (object)_new_ptr)
        {
            if (GetProgressDialog((ProgressHandle*)holder) != null)
            {
                IDisposable oldDialog = GetProgressDialog((ProgressHandle*)holder);
                if (oldDialog != null)
                {
                    oldDialog.Dispose();
                }
            }
            SetGcHandleTarget((ProgressHandle*)holder, _new_ptr);
        }
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ProgressHandle* SetGcHandleTarget(ProgressHandle* handle, bc.ProgressDialog_t t)
    {
        // Reads the first 4 bytes at handle as the GCHandle's IntPtr and retargets it. The
        // GCHandle must already be allocated, since the cast fails on a zero pointer.
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        gcHandle.Target = t;
        return handle;
    }

    internal static void InitScale()
    {
        // RandScale is derived from RandMax, so RandMax must be set before this runs and this must
        // run before RandScale is read.
        RandScale = RandMax * 2.3283064365386963e-10;
    }

    internal static unsafe void ReleaseWaypointList(Standard.WaypointList* list)
    {
        DestroyWaypoints(list);
    }

    /// <summary>
    /// Appends a copy of value to a waypoint list stored as three 4-byte pointers: begin at 0, end
    /// at 4, capacity end at 8. Each element is 376 bytes. If value points into the list itself,
    /// its index is saved before reserving, because growth can move storage, and the source is
    /// found again by index.
    /// </summary>
    internal static unsafe void AppendWaypoint(Standard.WaypointList* list, gdb.RouteWaypoint_t* value)
    {
        uint last = (uint)(*(int*)((byte*)list + 4));
        uint address = (uint)value;
        // Example: begin 1000, end 1752 (two elements) and value 1376 give isInside true and index
        // 1.
        bool isInside = address < last && (uint)(*(int*)list) <= address;

        gdb.RouteWaypoint_t* source;
        if (isInside)
        {
            int index = ((int)value - *(int*)list) / 376;
            // An end equal to the capacity end means the list is full, so room for one more
            // element is reserved.
            if ((int)last == *(int*)((byte*)list + 8))
            {
                ReserveWaypoints(list, 1u);
            }
            source = (gdb.RouteWaypoint_t*)(index * 376 + *(int*)list);
        }
        else
        {
            if ((int)last == *(int*)((byte*)list + 8))
            {
                ReserveWaypoints(list, 1u);
            }
            source = value;
        }

        // The new element is built in place at the end pointer, which is read again after any
        // reserve.
        gdb.RouteWaypoint_t* target = (gdb.RouteWaypoint_t*)(*(int*)((byte*)list + 4));
        bool constructed = false;
        try
        {
            // Copy-constructs into the end slot. The end pointer moves by 376 only after the try
            // block completes.
            if (target != null)
            {
                ConstructWaypoint(target, source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)target, (void*)target);
            }
        }
        *(int*)((byte*)list + 4) = *(int*)((byte*)list + 4) + 376;
    }

    internal static unsafe uint GetWaypointCount(Standard.WaypointList* list)
    {
        // Count is (end - begin) / 376; for example, 752 bytes give 2.
        return (uint)((*(int*)((byte*)list + 4) - *(int*)list) / 376);
    }

    /// <summary>
    /// Frees the storage whose pointer sits at offset 4, if that pointer is non-zero. The pointer
    /// is not reset afterwards, unlike ReleaseAndReset. The next three methods do the same for
    /// other buffer types.
    /// </summary>
    internal static unsafe void ReleaseClwStorage(Standard.ClwBuffer* buffer)
    {
        uint storage = (uint)(*(int*)((byte*)buffer + 4));
        if (storage != 0u)
        {
            FreeStorage(storage);
        }
    }

    internal static unsafe void ReleaseClxStorage(Standard.ClxBuffer* buffer)
    {
        uint storage = (uint)(*(int*)((byte*)buffer + 4));
        if (storage != 0u)
        {
            FreeStorage(storage);
        }
    }

    internal static unsafe void ReleaseClyStorage(Standard.ClyBuffer* buffer)
    {
        uint storage = (uint)(*(int*)((byte*)buffer + 4));
        if (storage != 0u)
        {
            FreeStorage(storage);
        }
    }

    internal static unsafe void ReleaseCmaStorage(Standard.CmaBuffer* buffer)
    {
        uint storage = (uint)(*(int*)((byte*)buffer + 4));
        if (storage != 0u)
        {
            FreeStorage(storage);
        }
    }

    /// <summary>
    /// Zeroes owner's first two fields so InitializeStorage starts from an empty state, then
    /// initializes from _Other and returns owner.
    /// </summary>
    internal static unsafe Standard.StorageOwner* InitFromOther(Standard.StorageOwner* owner, Standard.ClwBuffer* _Other)
    {
        *(int*)owner = 0;
        *(int*)((byte*)owner + 4) = 0;
        InitializeStorage((Standard.VectorBase*)owner, (Standard.ClyBuffer*)_Other);
        return owner;
    }

    /// <summary>
    /// Like ReleaseClwStorage, but it also zeroes the fields at offsets 4 and 0, so a repeated call
    /// frees nothing.
    /// </summary>
    internal static unsafe void ReleaseAndReset(Standard.ClzBuffer* buffer)
    {
        uint storage = (uint)(*(int*)((byte*)buffer + 4));
        if (storage != 0u)
        {
            FreeStorage(storage);
        }
        *(int*)((byte*)buffer + 4) = 0;
        *(int*)buffer = 0;
    }

    /// <summary>
    /// The optional long is an 8-byte value followed by a presence byte at offset 8. When aRhs has
    /// a value, the value is copied and the flag set; otherwise only the flag is cleared and the
    /// old value bytes remain. Self-assignment is skipped.
    /// </summary>
    internal static unsafe App.Core.OptionalLong* AssignOptionalLong(App.Core.OptionalLong* target, App.Core.OptionalLong* aRhs)
    {
        if (target != aRhs)
        {
            if (*((byte*)aRhs + 8) != 0)
            {
                *(long*)target = *(long*)aRhs;
                *((byte*)target + 8) = 1;
            }
            else
            {
                *((byte*)target + 8) = 0;
            }
        }
        return target;
    }

    /// <summary>
    /// Swaps two containers: the container bookkeeping first, then the head pointer at offset 0 and
    /// the size at offset 4. The tag parameter is not read.
    /// </summary>
    internal static unsafe void SwapContainers(Standard.ContainerPair* left, Standard.ContainerPair* _Right, Standard.SwapTag __unnamed001)
    {
        SwapContainerBase((Standard._Container_base0*)left, (Standard._Container_base0*)_Right);
        Standard.ContainerNode* head = (Standard.ContainerNode*)(*(int*)left);
        *(int*)left = *(int*)_Right;
        *(int*)_Right = (int)head;
        uint size = (uint)(*(int*)((byte*)left + 4));
        *(int*)((byte*)left + 4) = *(int*)((byte*)_Right + 4);
        *(int*)((byte*)_Right + 4) = (int)size;
    }

    /// <summary>
    /// Returns the direction angle from start to end in degrees, with x at offset 0 and y at offset
    /// 4. Vertical lines are handled before Atan2: a positive dy gives 90, and any other dy gives
    /// 270, including identical points.
    /// </summary>
    internal static unsafe float ComputeAngle(gdi.Point_t* aStartPoint, gdi.Point_t* aEndPoint)
    {
        double x = (double)(*(float*)aEndPoint) - (double)(*(float*)aStartPoint);
        double y = (double)(*(float*)((byte*)aEndPoint + 4)) - (double)(*(float*)((byte*)aStartPoint + 4));
        if (x == 0d)
        {
            if (y > 0d)
            {
                return 90f;
            }
            return 270f;
        }
        // Atan2 scaled by 180 over the constant gives degrees. For example, (0,0) to (1,1) gives
        // 45 and (0,0) to (-1,-1) gives -135.
        float atan2 = (float)Math.Atan2((double)(float)y, (double)(float)x);
        return (float)(atan2 * 180d / 3.141592025756836);
    }

    internal static unsafe void RefreshRubberBand(bc.RubberBandImpl_t* rubberBand)
    {
        // Invalidates the view whose handle is stored at offset 12 so the rubber band is
        // repainted.
        InvalidateRubberBandView(*(int*)((byte*)rubberBand + 12));
    }

    /// <summary>
    /// Stores the flag in the byte at offset 86, then invalidates so the next paint uses it.
    /// </summary>
    internal static unsafe void SetDrawLastLine(bc.RubberBandImpl_t* rubberBand, [MarshalAs(UnmanagedType.U1)] bool aDrawLastLine)
    {
        *(bool*)((byte*)rubberBand + 86) = aDrawLastLine;
        InvalidateRubberBandView(*(int*)((byte*)rubberBand + 12));
    }

    /// <summary>
    /// Two points are equal when both coordinates differ by at most 1e-6. This is an absolute
    /// tolerance, not one scaled to the size of the values.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PointsEqual(gdi.Point_t* point, gdi.Point_t* rhs)
    {
        return (float)Math.Abs((double)(float)((double)(*(float*)point) - (double)(*(float*)rhs))) <= 1e-06f
            && (float)Math.Abs((double)(float)((double)(*(float*)((byte*)point + 4)) - (double)(*(float*)((byte*)rhs + 4)))) <= 1e-06f;
    }

    internal static unsafe void RefreshRubberPolyline(bc.RubberPolylineImpl_t* rubberPolyline)
    {
        InvalidateRubberBandView(*(int*)((byte*)rubberPolyline + 12));
    }

    internal static bc.Selection_t GetSelection()
    {
        // Returns the shared Selection_t singleton instance.
        return NativeInterop.Singleton_t<bc.Selection_t>.Instance;
    }

    /// <summary>
    /// Draws the label text at the label's Bounds, which are in parent coordinates, using a
    /// temporary brush that is disposed in finally.
    /// </summary>
    internal static void DrawLabelText(System.Windows.Forms.Label aLabel, System.Drawing.Graphics aGraphics)
    {
        NativeInterop.BrushWrapper drawBrush = new NativeInterop.BrushWrapper(new SolidBrush(aLabel.ForeColor));
        try
        {
            System.Drawing.RectangleF bounds = aLabel.Bounds;
            aGraphics.DrawString(aLabel.Text, aLabel.Font, drawBrush.Get(), bounds, StringFormat.GenericDefault);
        }
        finally
        {
            ((IDisposable)drawBrush).Dispose();
        }
    }

    /// <summary>
    /// Draws the picture box image stretched to the box's Bounds.
    /// </summary>
    internal static void DrawPictureBoxImage(System.Windows.Forms.PictureBox aPictureBox, System.Drawing.Graphics aGraphics)
    {
        Rectangle bounds = aPictureBox.Bounds;
        aGraphics.DrawImage(aPictureBox.Image, bounds);
    }

    /// <summary>
    /// Deletes the object the handle points at and zeroes the handle.
    /// </summary>
    internal static unsafe void ReleaseCmd(App.Core.CmdHandle* handle)
    {
        delete(*(int*)handle);
        *(int*)handle = 0;
    }

    internal static unsafe void SwapPointers(map.Point_t** _Left, map.Point_t** _Right)
    {
        map.Point_t* _Tmp = *_Left;
        *_Left = *_Right;
        *_Right = _Tmp;
    }

    /// <summary>
    /// Wrapper that passes straight to FreeCmhBuffer.
    /// </summary>
    internal static unsafe void ReleaseCmhBuffer(Standard.CmhBuffer* buffer)
    {
        FreeCmhBuffer(buffer);
    }

    /// <summary>
    /// Same steps as FreeBuffer: release the bookkeeping, delete the storage and zero offsets 0, 4
    /// and 8 when the pointer is set.
    /// </summary>
    internal static unsafe void FreeCmhBuffer(Standard.CmhBuffer* buffer)
    {
        if (*(int*)buffer != 0)
        {
            ReleaseContainerBase((Standard._Container_base0*)buffer);
            delete(*(int*)buffer);
            *(int*)buffer = 0;
            *(int*)((byte*)buffer + 4) = 0;
            *(int*)((byte*)buffer + 8) = 0;
        }
    }

    /// <summary>
    /// The version is the number after the last ";". For example, "map.img;3" gives 3, and a name
    /// with no ";" gives 2000. A suffix that is empty or not a number makes Convert.ToInt32 throw
    /// FormatException.
    /// </summary>
    internal static int GetFileVersion(string aFilename)
    {
        int lastIndex = aFilename.LastIndexOf(";");
        if (lastIndex == -1)
        {
            return 2000;
        }

        return Convert.ToInt32(aFilename.Substring(lastIndex + 1));
    }

    /// <summary>
    /// Removes the suffix that GetFileVersion reads; for example, "map.img;3" becomes "map.img".
    /// </summary>
    internal static string StripFileVersion(string aFilename)
    {
        int lastIndex = aFilename.LastIndexOf(";");
        if (lastIndex == -1)
        {
            return aFilename;
        }

        return aFilename.Substring(0, lastIndex);
    }

    /// <summary>
    /// Builds a region covering the non-transparent pixels. Each row is scanned for runs of
    /// non-zero alpha, taken as the fourth byte of each 4-byte pixel, and each run is added as a
    /// rectangle one pixel high.
    /// </summary>
    internal static unsafe System.Drawing.Region CreateRegionFromImage(System.Drawing.Image aImage)
    {
        Bitmap bmp = new Bitmap(aImage);
        try
        {
            Rectangle lockRect = new Rectangle(0, 0, bmp.Width, bmp.Height);
            BitmapData data = bmp.LockBits(lockRect, ImageLockMode.ReadOnly, bmp.PixelFormat);
            Region region = new Region();
            region.MakeEmpty();
            Rectangle rect = new Rectangle(0, 0, 0, 0);
            // True here means no run is open in the current row.
            bool inRegion = true;
            for (int y = 0; y < data.Height; y++)
            {
                IntPtr nativeScan0 = data.Scan0;
                int stride = data.Stride * y;
                byte* pRow = (byte*)nativeScan0.ToPointer() + stride;
                for (int x = 0; x < data.Width; x++)
                {
                    byte* pPixel = pRow + 4 * x;
                    byte value = pPixel[3];
                    if (inRegion)
                    {
                        if (value != 0)
                        {
                            inRegion = false;
                            rect.X = x;
                            rect.Y = y;
                            rect.Height = 1;
                        }
                    }
                    else if (value == 0)
                    {
                        inRegion = true;
                        // Example: a run that starts at x=3 and ends at a transparent pixel at x=7
                        // gets width 4 and covers 3 to 6.
                        rect.Width = x - rect.X;
                        region.Union(rect);
                    }
                }

                // A run still open at the end of the row is closed at the bitmap width.
                if (!inRegion)
                {
                    inRegion = true;
                    rect.Width = bmp.Width - rect.X;
                    region.Union(rect);
                }
            }

            bmp.UnlockBits(data);
            return region;
        }
        finally
        {
            bmp.Dispose();
        }
    }

    /// <summary>
    /// The subselection pointer is not read; the answers in this method and the next three come
    /// from the selection instance.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsTrackSubSelected(bc.Subselection_t* subselection)
    {
        return GetSelectionInstance().TrackHasSubSelection();
    }

    internal static unsafe gdb.TrackId_t* GetActiveTrackId(bc.Subselection_t* subselection)
    {
        return GetSelectionInstance().ActiveTrackId();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsRouteSubSelected(bc.Subselection_t* subselection)
    {
        return GetSelectionInstance().RouteHasSubSelection();
    }

    internal static unsafe gdb.RouteId_t* GetActiveRouteId(bc.Subselection_t* subselection)
    {
        return GetSelectionInstance().ActiveRouteId();
    }

    /// <summary>
    /// Finishes a send only when all of these hold: a device exists, the bytes at offsets 68 and 70
    /// are zero, the pending range at offset 136 is set and non-empty, and the send queue is idle.
    /// A non-zero value at offset 116 runs ProcessTransferErrors first; if that sets the byte at
    /// offset 70, the method returns without completing.
    /// </summary>
    internal static unsafe void FinishSendingIfReady(bc.SyncTransfer_t* transfer)
    {
        SyncTransferBase* transferBase = (SyncTransferBase*)((byte*)transfer + 124);
        if (GetDataDevice(transferBase) != null && *((byte*)transfer + 68) == 0 && *((byte*)transfer + 70) == 0)
        {
            uint pending = (uint)(*(int*)((byte*)transfer + 136));
            if (pending != 0u)
            {
                Standard.NativeBufferRange* range = (Standard.NativeBufferRange*)pending;
                // The range is non-empty when its begin and end pointers differ.
                if (*(int*)range != *(int*)((byte*)range + 4) && !IsSendQueueBusy(transfer))
                {
                    if (*(int*)((byte*)transfer + 116) != 0)
                    {
                        ProcessTransferErrors((bc.GpsDataTransfer_t*)transfer);
                        if (*((byte*)transfer + 70) != 0)
                        {
                            return;
                        }
                    }
                    // Completes the transfer, then clears the abort object and signals the device,
                    // in that order.
                    CompleteTransfer((bc.GpsDataTransfer_t*)transfer);
                    GetDataDeviceSafe(transferBase).ClearAbortObject();
                    GetDataDeviceSafe(transferBase).FinishedSending();
                }
            }
        }
    }

    /// <summary>
    /// Same checks and order as FinishSendingIfReady, but it tests the receive queue and signals
    /// FinishedReceiving.
    /// </summary>
    internal static unsafe void FinishReceivingIfReady(bc.SyncTransfer_t* transfer)
    {
        SyncTransferBase* transferBase = (SyncTransferBase*)((byte*)transfer + 124);
        if (GetDataDevice(transferBase) != null && *((byte*)transfer + 68) == 0 && *((byte*)transfer + 70) == 0)
        {
            uint pending = (uint)(*(int*)((byte*)transfer + 136));
            if (pending != 0u)
            {
                Standard.NativeBufferRange* range = (Standard.NativeBufferRange*)pending;
                if (*(int*)range != *(int*)((byte*)range + 4) && !IsReceiveQueueBusy(transfer))
                {
                    if (*(int*)((byte*)transfer + 116) != 0)
                    {
                        ProcessTransferErrors((bc.GpsDataTransfer_t*)transfer);
                        if (*((byte*)transfer + 70) != 0)
                        {
                            return;
                        }
                    }
                    CompleteTransfer((bc.GpsDataTransfer_t*)transfer);
                    GetDataDeviceSafe(transferBase).ClearAbortObject();
                    GetDataDeviceSafe(transferBase).FinishedReceiving();
                }
            }
        }
    }

    /// <summary>
    /// Resets the device's progress control if it has started, points the handle at offset 64 to
    /// it, and then enables it through that handle, so the retarget must come before Enabled is
    /// set.
    /// </summary>
    internal static unsafe void ResetProgressAndEnable(bc.SyncTransfer_t* transfer)
    {
        SyncTransferBase* transferBase = (SyncTransferBase*)((byte*)transfer + 124);
        if (GetDataDeviceSafe(transferBase).ProgressControl.Started)
        {
            GetDataDeviceSafe(transferBase).ProgressControl.Reset();
        }
        ProgressHolder* progressHolder = (ProgressHolder*)((byte*)transfer + 64);
        SetGcHandleTarget(progressHolder, GetDataDeviceSafe(transferBase).ProgressControl);
        GetGcHandleTarget(progressHolder).Enabled = true;
    }

    /// <summary>
    /// No-op progress reporter: the following methods ignore their input, and the getters return 0.
    /// </summary>
    internal static unsafe void DummyReport(thr.DummyProgressReporter_t* reporter, uint* value)
    {
    }

    internal static unsafe void DummyReportMessage(thr.DummyProgressReporter_t* reporter, byte* message, uint* value)
    {
    }

    internal static unsafe void DummySetTotal(thr.DummyProgressReporter_t* reporter, uint* value)
    {
    }

    internal static unsafe uint DummyGetValue(thr.DummyProgressReporter_t* reporter)
    {
        return 0u;
    }

    internal static unsafe void DummySetValue(thr.DummyProgressReporter_t* reporter, uint* value)
    {
    }

    internal static unsafe uint DummyGetCount(thr.DummyProgressReporter_t* reporter)
    {
        return 0u;
    }

    internal static unsafe void DummyStart(thr.DummyProgressReporter_t* reporter)
    {
    }

    internal static unsafe void DummyStop(thr.DummyProgressReporter_t* reporter)
    {
    }

    internal static unsafe void DummyReset(thr.DummyProgressReporter_t* reporter)
    {
    }

    internal static unsafe void NotifyDownloadFinished(ab.ThreadedBinaryDownloaderEventsObserver_t* observer, net.Download_t* aDownload)
    {
        // Forwards to the event sink reached through the handle at offset 8 of the observer; the
        // two methods below do the same.
        GetDownloadEventSink((DownloadEventSink*)((byte*)observer + 8)).OnFinishedDownload(aDownload);
    }

    internal static unsafe void NotifyDownloadFailed(ab.ThreadedBinaryDownloaderEventsObserver_t* observer, net.Download_t* aDownload, uint aErrorCode)
    {
        GetDownloadEventSink((DownloadEventSink*)((byte*)observer + 8)).OnFinishedDownloadWithError(aDownload, aErrorCode);
    }

    internal static unsafe void NotifyDownloadStarted(ab.ThreadedBinaryDownloaderEventsObserver_t* observer, net.Download_t* aDownload)
    {
        GetDownloadEventSink((DownloadEventSink*)((byte*)observer + 8)).OnStartedDownload(aDownload);
    }
}
