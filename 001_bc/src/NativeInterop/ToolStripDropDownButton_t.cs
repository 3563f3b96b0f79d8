/*
 * A fixed-width drop-down button that shows the item last chosen from it and trims its text with
 * an ellipsis to fit. SelectItem copies an item's text and image, then resets the height and
 * width. OnPaint draws an optional toolbar-button background prepared by ShowBorder. It then trims
 * the text when it is wider than ExpectedTextWidth, which takes a margin and ImageScaleWidth off
 * the button's width.
 */
using NativeInterop;
using Standard;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace NativeInterop
{
    internal class ToolStripDropDownButton_t : ToolStripDropDownButton
    {
        /// <summary>
        /// Set only by ShowBorder; while it is null, OnPaint draws no background of its own.
        /// </summary>
        private VisualStyleRenderer mVisualStyleRenderer;
        /// <summary>
        /// Pixels reserved for the image when working out the room left for text; only
        /// ExpectedTextWidth reads it.
        /// </summary>
        private int mImageScaleWidth;
        /// <summary>
        /// The fixed width the button returns to after each selection; ItemWidth sets it together
        /// with Width.
        /// </summary>
        private int mWidth;
        private bool mResizeOnSelection;
        public ToolStripDropDownButton_t()
            : base()
        {
            mImageScaleWidth = 16;
            mWidth = 140;
            mResizeOnSelection = true;

            // If any setup step throws, the finally block disposes the half-built item before the
            // exception leaves the constructor.
            bool success = false;
            try
            {
                this.AutoSize = false;
                // The fixed size is set at once: Mono takes the size last set on an item that
                // doesn't size itself as its preferred size (SelectItem's height), 0 high before any.
                this.Width = mWidth;
                this.Alignment = ToolStripItemAlignment.Left;
                this.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                success = true;
            }
            finally
            {
                if (!success)
                {
                    base.Dispose(true);
                }
            }

        }
        public int ImageScaleWidth
        {
            get
            {
                return mImageScaleWidth;
            }
            set
            {
                mImageScaleWidth = value;
            }
        }
        public int ItemWidth
        {
            get
            {
                return mWidth;
            }
            set
            {
                mWidth = value;
                this.Width = value;
            }
        }
        /// <summary>
        /// Only SelectItem reads this, and only while AutoSize is off.
        /// </summary>
        public bool ResizeOnSelection
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return mResizeOnSelection;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                mResizeOnSelection = value;
            }
        }
        public void ShowBorder([MarshalAs(UnmanagedType.U1)] bool aValue)
        {
            VisualStyleElement visualStyle;
            // The renderer is built only when a border is asked for, none exists yet, visual
            // styles are in use and the toolbar button element is defined.
            if (aValue && mVisualStyleRenderer == null && Application.RenderWithVisualStyles)
            {
                visualStyle = VisualStyleElement.ToolBar.Button.Normal;
                if (ToolStripManager.VisualStylesEnabled && VisualStyleRenderer.IsElementDefined(visualStyle))
                {
                    mVisualStyleRenderer = new VisualStyleRenderer(visualStyle);
                    mVisualStyleRenderer.SetParameters(visualStyle.ClassName,
                                                       visualStyle.Part, 2);
                }
            }
            else
            {
                // In every other case the renderer is dropped, so OnPaint paints only the base
                // button.
                mVisualStyleRenderer = null;
            }
        }
        public void SelectItem(ToolStripItem aItem)
        {
            // aItem must not be null; its text and image are copied, and the item itself is not
            // kept.
            this.Text = aItem.Text;
            this.Image = aItem.Image;

            if (!this.AutoSize && ResizeOnSelection)
            {
                // Without a parent there is no size to measure against, so only the width is
                // reset.
                if (this.Parent != null)
                {
                    Size parentSize = this.Parent.Size;
                    // The height follows the preferred size for the new text and image, measured
                    // against the parent's size; the width is then put back to mWidth so the
                    // button keeps its fixed width.
                    Size prefSize = this.GetPreferredSize(parentSize);
                    this.Height = prefSize.Height;
                }
                this.Width = mWidth;
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            if (Application.RenderWithVisualStyles && mVisualStyleRenderer != null)
            {
                // The background covers the whole button and is drawn before base.OnPaint, so the
                // text and image land on top of it.
                Rectangle bounds = new Rectangle(Point.Empty, this.Size);
                mVisualStyleRenderer.DrawBackground(e.Graphics, bounds);
            }
            if (!this.AutoSize)
            {
                SizeF textSize = e.Graphics.MeasureString(this.Text, this.Font);
                if (textSize.Width >= (float)ExpectedTextWidth())
                {
                    // base.OnPaint below then draws the shortened Text that TrimText has set.
                    TrimText(e.Graphics);
                }
            }
            base.OnPaint(e);
        }
        protected void TrimText(Graphics aGraphics)
        {
            string text = this.Text;
            // The first measure already includes the ellipsis, since that is what will be shown.
            SizeF textSize = aGraphics.MeasureString(text + "...", this.Font);
            double expectedWidth = (float)ExpectedTextWidth();
            if (textSize.Width >= expectedWidth)
            {
                while (!string.IsNullOrEmpty(text))
                {
                    // One character comes off per pass until text plus "..." is narrower than
                    // expectedWidth or nothing is left. Example: with a width of 140 and
                    // ImageScaleWidth 16 the limit is 112, so characters drop until the measured
                    // string is under 112 pixels.
                    text = text.Substring(0, text.Length - 1);
                    textSize = aGraphics.MeasureString(text + "...", this.Font);
                    if (!(textSize.Width >= expectedWidth))
                    {
                        break;
                    }
                }
            }
            // The ellipsis is appended even when the first measure already fits; this is only
            // reached once the bare text was too wide. The text is set once, and only when it
            // changes: each change paints again, so a button too narrow for "..." would otherwise
            // paint without end.
            if (text + "..." != this.Text)
            {
                this.Text = text + "...";
            }
        }
        protected int ExpectedTextWidth()
        {
            // Room left for text in pixels: the width less 12 and less the image width, so 140 -
            // 12 - 16 = 112 with the defaults. A width below 12 plus the image width makes this
            // negative, and then any text is cut down to "..." alone.
            return this.Width - 12 - mImageScaleWidth;
        }
	}
}
