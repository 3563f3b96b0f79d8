/*
 * Shows a form whose magenta background is keyed out, together with a borderless companion window
 * (Background_t) that draws a bitmap behind it. On load the companion takes over the foreground's
 * owner and becomes the foreground's owner, which keeps it directly behind. The foreground's
 * Alpha, SizeChanged and FormClosing events drive the companion's opacity, size and closing.
 * Disposing the foreground disposes the companion, which unhooks its handlers and releases both
 * bitmaps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
    partial class LayeredForm_t : Form
    {
        private partial class Background_t : Form
        {
            protected override CreateParams CreateParams
            {
                get
                {
                    // Adds one extended-style bit to the window created for this form and keeps
                    // every base style.
                    CreateParams theParams = base.CreateParams;
                    theParams.ExStyle = theParams.ExStyle | 524288;
                    return theParams;
                }
            }

            /// <summary>
            /// The form this window sits behind; its four events, hooked in the constructor, drive
            /// this window.
            /// </summary>
            private LayeredForm_t mForeground;
            private readonly ImageHandle mBitmap;
            /// <summary>
            /// Holds the most recent stretched copy of the bitmap; each UpdateBlending that scales
            /// swaps a new copy in.
            /// </summary>
            private readonly ImageHandle mScaledBitmap;

            /// <summary>
            /// The window behind aForeground that shows aBackgroundBitmap (taken over) blended
            /// with the foreground's alpha, at the foreground's place and size.
            /// </summary>
            public Background_t(LayeredForm_t aForeground, ImageHandle aBackgroundBitmap)
            {
                mForeground = aForeground;
                mBitmap = new ImageHandle(aBackgroundBitmap.Release());
                mScaledBitmap = new ImageHandle(null);
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                // Manual placement at the foreground's location and size, so the window starts
                // exactly under it. Later moves are not followed; only size changes are.
                StartPosition = FormStartPosition.Manual;
                Location = aForeground.Location;
                Size = aForeground.Size;
                // ReleaseBackground removes these same four handlers, so a disposed background no
                // longer reacts to foreground events.
                aForeground.Load += new EventHandler(HandleForegroundLoad);
                aForeground.FormClosing += new FormClosingEventHandler(HandleForegroundClosing);
                aForeground.AlphaChanged += new EventHandler(HandleForegroundAlphaChanged);
                aForeground.SizeChanged += new EventHandler(HandleForegroundSizeChanged);
            }

            /// <summary>
            /// Shows the background bitmap stretched to the window, with the foreground's alpha.
            /// </summary>
            private void UpdateBlending()
            {
                Image theBitmap = mBitmap.Get();
                // Scaling is skipped when there is no image or the window has zero width or
                // height, because a Bitmap cannot be created with a zero dimension. Opacity is
                // still updated in that case.
                if (theBitmap != null && Width > 0 && Height > 0)
                {
                    Bitmap theScaled = new Bitmap(Width, Height);
                    using (Graphics theGraphics = Graphics.FromImage(theScaled))
                    {
                        theGraphics.DrawImage(theBitmap, new Rectangle(Point.Empty, Size));
                    }
                    // The new copy is shown and then stored, so the image on screen and the held
                    // copy stay the same object.
                    BackgroundImage = theScaled;
                    mScaledBitmap.Reset(theScaled);
                }
                // Maps the 0–255 alpha to an opacity between 0 and 1. The default 255 gives 1.0
                // (fully opaque), and 128 gives about 0.502.
                Opacity = mForeground.Alpha / 255.0;
            }

            private void ReleaseBackground()
            {
                // Clearing BackgroundImage here, before Dispose frees the bitmaps, stops the form
                // from painting an image that has already been released.
                mForeground.Load -= new EventHandler(HandleForegroundLoad);
                mForeground.FormClosing -= new FormClosingEventHandler(HandleForegroundClosing);
                mForeground.AlphaChanged -= new EventHandler(HandleForegroundAlphaChanged);
                mForeground.SizeChanged -= new EventHandler(HandleForegroundSizeChanged);
                BackgroundImage = null;
            }

            private void HandleForegroundLoad(object aSender, EventArgs e)
            {
                // Builds the owner chain old owner → background → foreground. An owned form stays
                // in front of its owner, so the foreground always stays above this window.
                Owner = mForeground.Owner;
                mForeground.Owner = this;
                UpdateBlending();
                Show();
            }

            private void HandleForegroundClosing(object aSender, FormClosingEventArgs e)
            {
                // The foreground is detached first so that closing this window does not also close
                // the foreground, which is already closing.
                mForeground.Owner = null;
                Close();
            }

            private void HandleForegroundAlphaChanged(object aSender, EventArgs e)
            {
                UpdateBlending();
            }

            private void HandleForegroundSizeChanged(object aSender, EventArgs e)
            {
                Size theSize = mForeground.Size;
                // Scaling follows the new size because UpdateBlending stretches to the current
                // Width and Height.
                Size = theSize;
                UpdateBlending();
            }

            protected override void Dispose(bool aDisposing)
            {
                // Order: unhook and clear the image, dispose the base, then the scaled bitmap,
                // then the source bitmap. Each step sits in a finally, so every later step runs
                // even if an earlier one throws.
                if (aDisposing)
                {
                    try
                    {
                        ReleaseBackground();
                        return;
                    }
                    finally
                    {
                        try
                        {
                            base.Dispose(true);
                        }
                        finally
                        {
                            try
                            {
                                mScaledBitmap.Dispose();
                            }
                            finally
                            {
                                mBitmap.Dispose();
                            }
                        }
                    }
                }

                base.Dispose(false);
            }
        }

        /// <summary>
        /// Backing delegate for AlphaChanged; it is null while no handler is attached.
        /// </summary>
        private EventHandler mAlphaChanged;

        /// <summary>
        /// Set to 255 (opaque) in the constructor.
        /// </summary>
        private byte mAlpha;
        private Background_t mBackground;

        public byte Alpha
        {
            get
            {
                return mAlpha;
            }

            set
            {
                // The event fires only on a real change, so assigning the current value does not
                // rescale the background.
                if (mAlpha != value)
                {
                    mAlpha = value;
                    raise_AlphaChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler AlphaChanged
        {
            // Synchronized locks the instance, so concurrent add and remove calls cannot lose each
            // other's handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { mAlphaChanged = (EventHandler)Delegate.Combine(mAlphaChanged, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { mAlphaChanged = (EventHandler)Delegate.Remove(mAlphaChanged, value); }
        }

        protected void raise_AlphaChanged(object value0, EventArgs value1)
        {
            // Copying to a local first means a handler removed between the null test and the call
            // cannot leave a null delegate to invoke.
            EventHandler theHandler = mAlphaChanged;
            if (theHandler != null)
            {
                theHandler(value0, value1);
            }
        }

        public LayeredForm_t(ImageHandle aBackgroundBitmap)
        {
            mAlpha = byte.MaxValue;
            bool theConstructed = false;
            try
            {
                Name = "LayeredForm_t";
                Size theSize = new Size(100, 100);
                Size = theSize;
                // The magenta back color is also the transparency key, so the form's own
                // background is see-through and Background_t shows in those areas.
                Color theBackColor = Color.Magenta;
                BackColor = theBackColor;
                Color theTransparencyKey = BackColor;
                TransparencyKey = theTransparencyKey;
                Point theLocation = new Point(250, 250);
                Location = theLocation;
                StartPosition = FormStartPosition.Manual;
                // Created last because Background_t copies this form's Location and Size and hooks
                // its events, so both must already be set.
                mBackground = new Background_t(this, aBackgroundBitmap);
                theConstructed = true;
            }
            finally
            {
                // If any step throws, the partly built form is released before the exception
                // leaves the constructor.
                if (!theConstructed)
                    base.Dispose(true);
            }
        }

        private void ReleaseResources()
        {
            // Disposing the background also unhooks its handlers from this form.
            mBackground.Dispose();
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    ReleaseResources();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }

            base.Dispose(false);
        }
    }
}
