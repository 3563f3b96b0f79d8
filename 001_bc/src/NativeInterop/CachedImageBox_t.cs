/*
 * Draws one image inside a user control, leaving an internal padding around it and placing it by
 * the chosen PictureBoxSizeMode. OnPaint hands each mode to its own painter, which works out a
 * source rectangle in the image and a destination rectangle in the padded area and draws in pixel
 * units. In AutoSize mode the control itself is resized to image plus padding when the image is
 * set and when EndInit runs after designer setup; a change of the AutoSize property resizes it
 * whatever the mode. Setting SizeMode or InternalPadding alone neither resizes nor repaints.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NativeInterop {
   internal class CachedImageBox_t : UserControl, ISupportInitialize
   {
      private Image mImage = null;
      private PictureBoxSizeMode mSizeMode = PictureBoxSizeMode.AutoSize;
      private Padding mInternalPadding = Padding.Empty;

      /// <summary>
      /// Setting null keeps the current size, because AutoSizeControl returns early, and the
      /// repaint then draws nothing.
      /// </summary>
      public Image Image{
         set {
            mImage = value;
            if ( mSizeMode == PictureBoxSizeMode.AutoSize ) {
               AutoSizeControl();
            }
            this.Invalidate();
         }
         get {
            return mImage;
         }
      }

      public PictureBoxSizeMode SizeMode {
         set {
            mSizeMode = value;
         }
         get {
            return mSizeMode;
         }
      }

      public Padding InternalPadding{
         set{
            mInternalPadding = value;
         }
         get {
            return mInternalPadding;
         }
      }

      public virtual void BeginInit(){}
      /// <summary>
      /// Only AutoSize mode resizes here; with no image set yet the call does nothing.
      /// </summary>
      public virtual void EndInit()
      {
         if ( mSizeMode == PictureBoxSizeMode.AutoSize ) {
            AutoSizeControl();
         }
      }
      
      protected override void OnPaint( PaintEventArgs aArgs )
      {
         if ( mImage != null ) {
            switch ( mSizeMode ) {
               case PictureBoxSizeMode.Normal:
                  PaintForNormal( aArgs.Graphics );
                  break;
               case PictureBoxSizeMode.StretchImage:
                  PaintForStretch( aArgs.Graphics );
                  break;
               case PictureBoxSizeMode.AutoSize:
                  PaintForAutosize( aArgs.Graphics );
                  break;
               case PictureBoxSizeMode.CenterImage:
                  PaintForCenter( aArgs.Graphics );
                  break;
               case PictureBoxSizeMode.Zoom:
                  PaintForZoom( aArgs.Graphics );
                  break;
            }
         }
         base.OnPaint( aArgs );
      }

      protected override void OnAutoSizeChanged( EventArgs aArgs )
      {
         base.OnAutoSizeChanged( aArgs );
         // Unlike the Image setter and EndInit, this resizes whatever SizeMode is, as long as an
         // image is set.
         AutoSizeControl();
      }

      private void AutoSizeControl()
      {
         if ( mImage == null ) {
            return;
         }
         // Example: a 32x24 image with 4 pixels of padding on every side gives a 40x32 control (24
         // + 8 high, 32 + 8 wide).
         this.Height = mInternalPadding.Vertical + mImage.Height;
         this.Width = mInternalPadding.Horizontal + mImage.Width;
      }
      
      /// <summary>
      /// Maps the whole image onto the whole padded area, so it is scaled on both axes and may lose
      /// its aspect ratio; after AutoSizeControl the two sizes match and it draws 1:1.
      /// </summary>
      private void PaintFillHelper( Graphics aGraphics )
      {
         int wid = Width - mInternalPadding.Horizontal;
         int hgt = Height - mInternalPadding.Vertical;
         Rectangle dest = new Rectangle( mInternalPadding.Left, mInternalPadding.Top, wid, hgt );
         Rectangle src = new Rectangle( 0, 0, mImage.Width, mImage.Height );
         aGraphics.DrawImage( mImage, dest, src, GraphicsUnit.Pixel );
      }
      
      private void PaintForAutosize( Graphics aGraphics ) {PaintFillHelper( aGraphics );}
      private void PaintForStretch( Graphics aGraphics ) {PaintFillHelper( aGraphics );}
      private void PaintForCenter( Graphics aGraphics )
      {
         int wid = Width - mInternalPadding.Horizontal;
         int hgt = Height - mInternalPadding.Vertical;
         Rectangle dest = new Rectangle( mInternalPadding.Left, mInternalPadding.Top, wid, hgt );
         Rectangle src = new Rectangle( 0, 0, mImage.Width, mImage.Height );
         
         // Per axis, an image that fits is centred at its own size, and a larger one fills the
         // area with its middle part cut from the source. Example across: area 100 wide, image 40
         // gives an offset of 50 - 20 = 30; image 300 gives src.X = 150 - 50 = 100, taking columns
         // 100 to 199.
         if ( mImage.Width <= wid ) {
            int xOffset = wid / 2 - mImage.Width / 2;
            dest.X = dest.X + xOffset;
            dest.Width = mImage.Width;
         }
         else {
            src.X = mImage.Width / 2 - wid / 2;
            src.Width = wid;
         }

         if ( mImage.Height <= hgt ) {
            int yOffset = hgt / 2 - mImage.Height / 2;
            dest.Y = dest.Y + yOffset;
            dest.Height = mImage.Height;
         }
         else {
            src.Y = mImage.Height / 2 - hgt / 2;
            src.Height = hgt;
         }
         aGraphics.DrawImage( mImage, dest, src, GraphicsUnit.Pixel );
      }
      
      private void PaintForNormal( Graphics aGraphics )
      {
         int wid = Width - mInternalPadding.Horizontal;
         int hgt = Height - mInternalPadding.Vertical;
         Rectangle dest = new Rectangle( mInternalPadding.Left, mInternalPadding.Top, wid, hgt );
         Rectangle src = new Rectangle( 0, 0, mImage.Width, mImage.Height );
         // Image is drawn at its own size from the top-left; a larger one is clipped to the area.
         if ( wid < mImage.Width ) {
            src.Width = wid;
         }
         if ( hgt < mImage.Height ) {
            src.Height = hgt;
         }
         dest.Width = src.Width;
         dest.Height = src.Height;
         aGraphics.DrawImage( mImage, dest, src, GraphicsUnit.Pixel );
      }

      private void PaintForZoom( Graphics aGraphics )
      {
         int wid = Width - mInternalPadding.Horizontal;
         int hgt = Height - mInternalPadding.Vertical;
         Rectangle dest = new Rectangle( mInternalPadding.Left, mInternalPadding.Top, wid, hgt );
         Rectangle src = new Rectangle( 0, 0, mImage.Width, mImage.Height );
         
         // ar is the image's width over its height. Above the area's ratio, the image takes the
         // full width and a height of wid / ar, centred vertically; otherwise it takes the full
         // height and a width of hgt * ar, centred across. Example: a 200x100 image in a 100x100
         // area has ar 2 > 1, so it is 50 high and moved down 50 - 25 = 25.
         double w = (float)mImage.Width;
         float ar = (float)( w / (float)mImage.Height );
         float destArm, destHoriz;
         int newDestHoriz, destVert;
         destArm = hgt;
         destHoriz = wid;
         if ( ar > (destHoriz / destArm) ) {
            newDestHoriz = (int)( destHoriz / ar );
            dest.Y = dest.Y + ( hgt / 2 - newDestHoriz / 2 );
            dest.Height = newDestHoriz;
         }
         else {
            destVert = (int)( destArm * ar );
            dest.X = dest.X + ( wid / 2 - destVert / 2 );
            dest.Width = destVert;
         }
         aGraphics.DrawImage( mImage, dest, src, GraphicsUnit.Pixel );
      }
   }
}
