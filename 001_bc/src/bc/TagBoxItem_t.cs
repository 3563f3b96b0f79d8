/*
 * Draws a single tag as a label plus a remove button and turns their clicks into TagClick and
 * RemoveClick, with the item itself as sender so TagBox_t can read the tag back through GetTag.
 * Clickable wires the label's click and hover handlers on and off, and ReadOnly hides the remove
 * button and resizes the item to fit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    partial class TagBoxItem_t: UserControl
    {
#pragma warning disable 0067

        public event EventHandler TagClick;
        public event EventHandler RemoveClick;

        private NativeInterop.TagPair mTag;
        private bool mClickable;
        private bool mReadOnly;
        private TableLayoutPanel mLayout = new TableLayoutPanel();
        private Label mLabel = new Label();
        private ImageButton_t mRemoveButton = new ImageButton_t();

        public NativeInterop.TagPair GetTag()
        { 
            return mTag; 
        }
         
        public bool Clickable
        {
            get 
            {
                return mClickable;
            }
            set
            {
                // The change guard keeps the handlers from being attached twice, which would raise
                // TagClick twice for each click.
                if (mClickable != value)
                {
                    mClickable = value;
                    if (value)
                    {
                        // The hand cursor and the hover colors signal that the label can be
                        // clicked; turning Clickable off restores the plain cursor and detaches
                        // all three handlers.
                        mLabel.Cursor = Cursors.Hand;
                        mLabel.Click += new EventHandler(HandleLabelClick);
                        mLabel.MouseEnter += new EventHandler(HandleMouseEnter);
                        mLabel.MouseLeave += new EventHandler(HandleMouseLeave);
                    }
                    else
                    {
                        mLabel.Cursor = Cursors.Default;
                        mLabel.Click -= new EventHandler(HandleLabelClick);
                        mLabel.MouseEnter -= new EventHandler(HandleMouseEnter);
                        mLabel.MouseLeave -= new EventHandler(HandleMouseLeave);
                    }
                }
            }
        }

        public bool ReadOnly
        {
            get
            {
                return (mReadOnly);
            }
            set
            {
                if (mReadOnly != value)
                {
                    mReadOnly = value;
                    // The button is shown only while the tag may be removed.
                    mRemoveButton.Visible = (mReadOnly != true);
                    // The inner layout is sized first, so the item's own preferred size, read
                    // next, reflects the hidden or shown button.
                    Size mLayoutSize = mLayout.PreferredSize;
                    mLayout.Size = mLayoutSize;
                    Size size = PreferredSize;
                    Size = size;
                }
            }
        }

        void HandleLabelClick(object sender, EventArgs e)
        {
            TagClick?.Invoke(this, e);
        }

        void HandleMouseEnter(object sender, EventArgs e)
        {
            Color backColor = SystemColors.Info;
            // Highlights the item while the pointer is over the clickable label; HandleMouseLeave
            // sets the control color back.
            this.BackColor = backColor;
        }

        void HandleMouseLeave(object sender, EventArgs e)
        {
            Color backColor = SystemColors.Control;
            this.BackColor = backColor;
        }

        void HandleRemoveClick(object sender, EventArgs e)
        {
            RemoveClick?.Invoke(this, e);
        }
#pragma warning restore 0067
    }
}
