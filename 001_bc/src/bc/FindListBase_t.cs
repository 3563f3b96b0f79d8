/*
 * Shows find results in an owner-drawn, two-column details list whose row height comes from a
 * placeholder image list, because a ListView's rows are as tall as its small images. SetList
 * either rebuilds the list or replaces the items from a given index, keeping the selection. It
 * measures each result so the shared row height grows to fit the tallest one. OnDrawItem and
 * OnDrawSubItem then paint each row from the same measurement fields: background, separator, bold
 * rank, optional image and label. Resizing refits column 0 to the spare width.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
   internal abstract partial class FindListBase_t : ListView
   {
      public FindListBase_t()
      {
         mDummyImages = new ImageList();

         Columns.Add( new ColumnHeader() );
         Columns.Add( new ColumnHeader() );

         DoubleBuffered = true;
         FullRowSelect = true;
         HeaderStyle = ColumnHeaderStyle.None;
         HideSelection = false;
         LabelEdit = false;
         LabelWrap = false;
         OwnerDraw = true;
         View = View.Details;

         // Runs before column 1 is sized, because the next line reads mMaxDistanceWidth.
         InitializeMeasurements();

         Columns[ 1 ].Width = mMaxDistanceWidth;

         // Assigning the placeholder list makes its ImageSize height the height of every row;
         // ResizeImageList and MeasureItem change that height later.
         SmallImageList = mDummyImages;

         NativeInterop.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated += HandleUnitsUpdated;
      }

      /// <summary>
      /// When aFirstNewIndex is 0 the list is cleared and the row height is reset. Otherwise items
      /// before that index stay, and the rest are removed and re-added from aList. Items must then
      /// hold at least aFirstNewIndex entries so that Items[ i ] lines up with aList[ i ].
      /// </summary>
      public void SetList( IList<FindResult_t> aList, int aFirstNewIndex )
      {
         BeginUpdate();

         // Row height only grows in MeasureItem, so it is reset to the base height only on a full
         // rebuild.
         if ( aFirstNewIndex == 0 )
         {
            ResizeImageList();
         }

         // Selection is saved as the results in each item's Tag so it can be restored once items
         // are recreated. An item stays selected when the new list holds a result that Equals its
         // old one.
         List<FindResult_t> sels = new List<FindResult_t>( SelectedItems.Count );
         foreach ( ListViewItem item in SelectedItems )
         {
            sels.Add( (FindResult_t)item.Tag );
         }

         if ( aFirstNewIndex == 0 )
         {
            Items.Clear();
         }
         else
         {
            while ( Items.Count > aFirstNewIndex )
            {
               Items.RemoveAt( aFirstNewIndex );
            }
         }

         for ( int i = aFirstNewIndex; i < aList.Count; ++i )
         {
            MeasureItem( aList[ i ] );
            Items.Add( FindResults_t.ToListViewItem( aList[ i ] ) );

            if ( sels.Contains( aList[ i ] ) )
            {
               Items[ i ].Selected = true;
            }
         }

         EndUpdate();
      }

      /// <summary>
      /// Paints the whole row background, then a 2 px dark grey separator along the bottom edge of
      /// every row except the last.
      /// </summary>
      protected override void OnDrawItem( DrawListViewItemEventArgs aArgs )
      {
         Pen outlinePen = null;

         if ( aArgs.ItemIndex < 0 )
         {
            return;
         }

         using ( Brush backBrush = UnitsHelpers_t.GetListItemBackBrush( aArgs.Item ) )
         using ( outlinePen = new Pen( Color.DarkGray, 2.0f ) )
         {
            Rectangle rect = aArgs.Bounds;
            aArgs.Graphics.FillRectangle( backBrush, rect );

            if ( aArgs.Item.Index == Items.Count - 1 )
            {
               return;
            }
            aArgs.Graphics.DrawLine( outlinePen, aArgs.Bounds.Left, aArgs.Bounds.Bottom, aArgs.Bounds.Right, aArgs.Bounds.Bottom );
         }

      }
      /// <summary>
      /// Column 0 gets the bold rank at the left, an optional image under the rank, and the label
      /// to the right of the rank strip. Other columns get their text left-aligned and vertically
      /// centred.
      /// </summary>
      protected override void OnDrawSubItem( DrawListViewSubItemEventArgs aArgs )
      {
         if ( aArgs.ItemIndex < 0 )
         {
            return;
         }

         using ( Brush foreBrush = UnitsHelpers_t.GetListItemForeBrush( aArgs.Item ) )
         using ( var format = UnitsHelpers_t.GetStringFormat() )
         {
            Rectangle rect = aArgs.Bounds;
            // Insets 3 px on each side and trims 6 px of height, matching the 6 px that
            // MeasureItem adds to each row.
            RectangleF rf = new RectangleF( rect.X + 3, rect.Y, rect.Width - 6, rect.Height - 6 );

            if ( aArgs.ColumnIndex == 0 )
            {
               var result = (FindResult_t)aArgs.Item.Tag;
               String s = result.ResultLabel;

               SizeF size = aArgs.Graphics.MeasureString( s, Font );
               // The label starts past the rank strip, which is mMaxLabelWidth wide, and is
               // centred vertically on its measured height.
               float labelLeft = rf.X + mMaxLabelWidth + 3;
               float labelTop = rf.Y + ( rf.Height - size.Height ) / 2;
               RectangleF labelRect = new RectangleF( labelLeft, labelTop, rf.Width - labelLeft, size.Height );
               aArgs.Graphics.DrawString( s, Font, foreBrush, labelRect, format );

               using ( Font bigFont = new Font( this.Font, FontStyle.Bold ) )
               {
                  SizeF symbolSize = aArgs.Graphics.MeasureString( result.ResultRank.ToString(), bigFont );
                  symbolSize.Width += 5;
                  float labelVTop = ( rf.Height - symbolSize.Height ) / 2;

                  if ( result.HasImage && FindSettings_t.Instance.ShowImageBelowRank && result.Image != null )
                  {
                     Image image = result.Image;
                     SizeF imageSize = image.Size;
                     // Rank and image are centred together as one stack. For example, with a
                     // height of 60, a rank 16 high and an image 24 high, labelVTop = (60 - 16 -
                     // 24) / 2 = 10.
                     labelVTop = ( rf.Height - symbolSize.Height - imageSize.Height ) / 2;
                     RectangleF imageRect = rf;
                     // The image goes below a rank slot that is mMaxLabelHeight tall, with a 3 px
                     // gap.
                     imageRect.Y += labelVTop + mMaxLabelHeight + 3;
                     imageRect.Width = imageSize.Width;
                     imageRect.Height = imageSize.Height;
                     aArgs.Graphics.DrawImage( image, imageRect.X, imageRect.Y, imageRect.Width, imageRect.Height );
                  }

                  RectangleF symbolRect = rf;
                  symbolRect.Y += labelVTop;
                  symbolRect.Width = symbolSize.Width;
                  symbolRect.Height = symbolSize.Height;
                  aArgs.Graphics.DrawString( result.ResultRank.ToString(), bigFont, foreBrush, symbolRect, format );
               }

               return;
            }
            else
            {
               SizeF size = aArgs.Graphics.MeasureString( aArgs.SubItem.Text, Font );
               RectangleF labelRect = new RectangleF( rf.X, rf.Y + ( rf.Height - size.Height ) / 2, size.Width, size.Height );
               aArgs.Graphics.DrawString( aArgs.SubItem.Text, Font, foreBrush, labelRect, format );
            }
         }

      }

      protected override void OnResize( EventArgs e )
      {
         base.OnResize( e );
         if ( IsHandleCreated )
         {
            // Once a handle exists, ResizeColumns is queued so it runs after the current resize
            // message. BeginInvoke needs a handle, so without one the columns are resized at once.
            BeginInvoke( new ci.ResizeColumnsDelegate_t( ResizeColumns ) );
         }
         else
         {
            ResizeColumns();
         }
      }

      protected override void OnDoubleClick( EventArgs e )
      {
         base.OnDoubleClick( e );

         // Any selection is shown on the map, but properties open only for a single item.
         if ( SelectedItems.Count > 0 )
         {
            ShowOnMap();
         }

         if ( SelectedItems.Count == 1 )
         {
            ShowProperties();
         }
      }

      /// <summary>
      /// Grows the shared row height to fit one result and never shrinks it. The label is measured
      /// wrapped to the width left after the rank strip, the distance column, padding and the
      /// scrollbar. For example, a width of 400 with a 30 px strip, an 80 px column and a 17 px
      /// scrollbar leaves 267.
      /// </summary>
      protected void MeasureItem( FindResult_t aResult )
      {
         using ( var g = CreateGraphics() )
         {
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            int w = Width - mMaxLabelWidth - mMaxDistanceWidth - 6;
            w -= SystemInformation.VerticalScrollBarWidth;

            using ( var format = UnitsHelpers_t.GetStringFormat() )
            {

               string s = aResult.ResultLabel;
               SizeF sz = g.MeasureString( s, Font, w, format );
               int labelHeight = (int)sz.Height;

               // The rank slot is always counted, plus the symbol height and a 3 px gap when an
               // image is drawn below the rank.
               int imageHeight = mMaxLabelHeight;
               if ( aResult.HasImage && FindSettings_t.Instance.ShowImageBelowRank && aResult.Image != null )
               {
                  imageHeight += aResult.MaxSymbolHeight + 3;
               }
               // The 6 px padding matches the height that OnDrawSubItem trims from each row.
               int resultHeight = Math.Max( labelHeight, imageHeight ) + 6;

               var imageSize = mDummyImages.ImageSize;
               if ( imageSize.Height >= resultHeight )
               {
                  return;
               }

               imageSize = mDummyImages.ImageSize;
               // Capped at 255 because ImageList allows at most 256 pixels per side. For example,
               // a 40 px label gives a 46 px row.
               imageSize.Height = Math.Min( resultHeight, 255 );
               mDummyImages.ImageSize = imageSize;
            }
         }
      }

      protected void ResizeImageList()
      {
         // Width 1 because the image is never drawn, and the height is the bold font height plus 6
         // px of padding.
         var imageSize = new Size( 1, mBigFontHeight + 6 );
         mDummyImages.ImageSize = imageSize;
      }

      protected void ResizeColumns()
      {
         if ( Columns.Count > 1 )
         {
            Rectangle rect = ClientRectangle;
            // Column 0 takes whatever client width column 1 leaves, clamped at 0 so it never goes
            // negative.
            Columns[ 0 ].Width = Math.Max( rect.Width - Columns[ 1 ].Width, 0 );
         }
      }

      protected override void Dispose( bool aDisposing )
      {
         if ( aDisposing )
         {
            try
            {
               // The finally block makes base disposal run even if DisposeManaged throws.
               DisposeManaged();
            }
            finally
            {
               base.Dispose( true );
            }
         }
         else
         {
            base.Dispose( false );
         }
      }

      /// <summary>
      /// Pixel sizes shared by measuring and drawing: the rank strip width and height, the column 1
      /// width and the bold font height.
      /// </summary>
      protected int mMaxLabelWidth;
      protected int mMaxLabelHeight;
      protected int mMaxDistanceWidth;
      protected int mBigFontHeight;

      /// <summary>
      /// Never drawn; it exists only to set the row height through its ImageSize.
      /// </summary>
      protected ImageList mDummyImages;
   }

}
