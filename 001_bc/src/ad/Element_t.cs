/*
 * Captures the drawing state of a ListView row or subitem for owner drawing: text, font, image,
 * the enabled, selected and focus flags, and, for child rows, a tree branch style and an Element_t
 * for the parent row. The background properties turn those flags into one colour choice. The rest
 * are plain accessors that callers may overwrite. The row constructor builds parent elements
 * recursively, so a child row yields a chain of Element_t objects up to a row with no parent.
 */
using System.Drawing;
using bc;
using clr;
using NativeInterop;

namespace ad {
    class Element_t {
        private string mText;
        private Font mFont;
        private Image mImage;
        private ProgressControl_t mProgressControl;
        private bool mIsEnabled;
        private bool mIsSelected;
        private bool mIsEditing;
        private bool mIsSeparator;
        private bool mHasFocus;
        private bool mIsLastChild;
        private BranchStyle_t mBranchStyle;
        private Element_t mParent;

        public enum BranchStyle_t {
            eNone           = 0,
            eTopToMiddle    = 1,
            eTopToBottom    = 2,
            eMiddleToBottom = 3,
            eMiddleOnly     = 4
        };

         /// <summary>
         /// Subitem variant: only text, font and the list's enabled state are read. Selection and
         /// focus start false whatever the row's real state, so the background is Window, or
         /// Control when disabled, until a caller sets IsSelected or HasFocus.
         /// </summary>
         public Element_t(System.Windows.Forms.DrawListViewSubItemEventArgs aArgs) {
            mText = aArgs.SubItem.Text;
            mFont = aArgs.SubItem.Font;
            mImage = null;
            mProgressControl = null;
            mIsEnabled = aArgs.Item.ListView.Enabled;
            mIsSelected = false;
            mIsEditing = false;
            mIsSeparator = false;
            mHasFocus = false;
            mIsLastChild = true;
            mBranchStyle = BranchStyle_t.eNone;
            mParent = null;
        }
         /// <summary>
         /// Row variant: it also reads the image at ImageIndex, the row's selection and whether the
         /// whole ListView has focus, then fills in tree data if the row is a child.
         /// </summary>
         public Element_t(System.Windows.Forms.ListViewItem aItem) {
            mText = aItem.Text;
            mFont = aItem.Font;
            mImage = Module1.GetImageFromList(aItem.ImageList, aItem.ImageIndex);
            mProgressControl = null;
            mIsEnabled = aItem.ListView.Enabled;
            mIsSelected = aItem.Selected;
            mIsEditing = false;
            mIsSeparator = false;
            mHasFocus = aItem.ListView.Focused;
            mIsLastChild = true;
            mBranchStyle = BranchStyle_t.eNone;
            mParent = null;

            // Only child rows get a branch style: the last child gets eTopToMiddle and any other
            // child gets eTopToBottom. Other rows keep eNone and a null Parent.
            if (Module1.IsChildRow(aItem)) {
                mIsLastChild = Module1.IsLastChildRow(aItem);
                mBranchStyle = mIsLastChild ? BranchStyle_t.eTopToMiddle : BranchStyle_t.eTopToBottom;
                // This row's Tag, and the Tag of every row scanned below, must be a
                // DisplayGroup_t, or the cast throws InvalidCastException.
                DisplayGroup_t thisItemGroup = (DisplayGroup_t) aItem.Tag;
                DisplayGroup_t parentGroup = thisItemGroup.Parent;
                System.Windows.Forms.ListView listView = aItem.ListView;
                // Walks upward from the row just above and stops at the first row whose group is
                // this group's parent. For example, a child at index 5 whose parent sits at index
                // 2 checks rows 4, 3, then 2. With no match, Parent stays null.
                for (int i = aItem.Index - 1; i >= 0; i--) {
                    System.Windows.Forms.ListViewItem item = listView.Items[i];
                    DisplayGroup_t itemGroup = (DisplayGroup_t)item.Tag;
                    if (itemGroup == parentGroup) {
                        // When the parent row is itself a child, this recursive call repeats the
                        // upward scan, so each ancestor level costs one more walk.
                        mParent = new Element_t(item);
                        break;
                    }
                }
            }
        }

         public string Text {
            get {
                return mText;
            }
        }

         /// <summary>
         /// A selected row uses Highlight when the list has focus or is disabled, and Control when
         /// it is enabled but unfocused. An unselected row uses Control when disabled and Window
         /// otherwise.
         /// </summary>
         public Color BackColor {
            get {
                Color color;
                if (IsSelected) {
                    if (HasFocus || !Enabled) {
                        color = SystemColors.Highlight;
                    } else {
                        color = SystemColors.Control;
                    }
                } else if (!Enabled) {
                    color = SystemColors.Control;
                } else {
                    color = SystemColors.Window;
                }
                return color;
            }
        }
         /// <summary>
         /// Makes the same choice as BackColor but returns the matching system brush, so the two
         /// must be changed together.
         /// </summary>
         public Brush BackColorBrush {
            get {
                Brush brush;
                if (IsSelected) {
                    if (HasFocus || !Enabled) {
                        brush = SystemBrushes.Highlight;
                    } else {
                        brush = SystemBrushes.Control;
                    }
                } else if (!Enabled) {
                    brush = SystemBrushes.Control;
                } else {
                    brush = SystemBrushes.Window;
                }
                return brush;
            }
        }
         /// <summary>
         /// Same decision again, returned as the matching system pen.
         /// </summary>
         public Pen BackColorPen {
            get {
                Pen pen;
                if (IsSelected) {
                    if (HasFocus || !Enabled) {
                        pen = SystemPens.Highlight;
                    } else {
                        pen = SystemPens.Control;
                    }
                } else if (!Enabled) {
                    pen = SystemPens.Control;
                } else {
                    pen = SystemPens.Window;
                }
                return pen;
            }
        }
         /// <summary>
         /// Returns WindowText in every state, selected rows included.
         /// </summary>
         public Brush ForeColorBrush {
            get {
                Brush brush = SystemBrushes.WindowText;
                return brush;
            }
        }

         public Font Font {
            get {
                return mFont;
            }
        }
         public Image Image {
            get {
                return mImage;
            }
        }
         public ProgressControl_t ProgressControl {
            get {
                return mProgressControl;
            }
            set {
                mProgressControl = value;
            }
        }
         public bool Enabled {
            get {
                return mIsEnabled;
            }
            set {
                mIsEnabled = value;
            }
        }
         public bool IsSelected {
            get {
                return mIsSelected;
            }
            set {
                mIsSelected = value;
            }
        }
         public bool IsEditing {
            get {
                return mIsEditing;
            }
            set {
                 mIsEditing = value;
            }
        }
         public bool IsSeparator {
            get {
                return mIsSeparator;
            }
            set {
                mIsSeparator = value;
            }
        }
         public bool HasFocus {
            get {
                return mHasFocus;
            }
            set {
                mHasFocus = value;
            }
        }
         public bool IsLastChild {
            get {
                return mIsLastChild;
            }
            set {
                mIsLastChild = value;
            }
        }
         public BranchStyle_t BranchStyle {
            get {
                return mBranchStyle;
            }
            set {
                mBranchStyle = value;
            }
        }
         public Element_t Parent {
            get {
                return mParent;
            }
            set {
                mParent = value;
            }
        }
    }
}
