/*
 * A list row that carries the state a custom-drawn list needs: selection, focus, editing, hover,
 * graying, an optional drop-down arrow, an info icon and a progress control. Properties turn that
 * state into system colors and into the rectangles for the glyph, text and info icon. The
 * rectangles are found by walking the Parent chain and adding each ancestor's arrow and branch
 * indent. Virtual members default to a flat row with no parent, branch, glyph or collapse.
 * Subclasses override them to form a tree, and Draw hands the row to Module1.DrawListItem.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace bc {

  internal class RenderUtilItem_t : ListViewItem {

    public enum BranchStyle_t {
      eNone,
      eTopToMiddle,
      eTopToBottom,
      eMiddleToBottom,
      eMiddleOnly,
    }

    public enum Glyph_t {
      eNone,
      eExpanded,
      eCollapsed
    }

    protected HorizontalAlignment                 mTextAlign;
    protected NativeInterop.ProgressInfoIntf_t    mProgressControl;
    protected DropDownArrow_t                     mDropDownArrow;
    protected bool                                mHasFocus;
    protected bool                                mIsSelected;
    protected bool                                mIsEditing;
    protected bool                                mIsGrayedOut;
    protected bool                                mIsMouseHover;
    protected Image                               InfoIconImage;
    protected BranchStyle_t                       mBranchStyle;
    protected Size                                mGlyphSize;

    /// <summary>Rows start left-aligned, with no branch, and unselected.</summary>
    protected RenderUtilItem_t() {
      mTextAlign = HorizontalAlignment.Left;
      mBranchStyle = BranchStyle_t.eNone;
    }

    public RenderUtilItem_t(string aText) : this() {
      Text = aText;
    }

    /// <summary>
    /// A stand-alone copy of a list's row for drawing: its text, image, tag and selection.
    /// </summary>
    public RenderUtilItem_t(ListViewItem aItem) : this() {
      Text = aItem.Text;
      ImageIndex = aItem.ImageIndex;
      Tag = aItem.Tag;
      // Selection is read once from the source row; later changes to that row are not followed.
      mIsSelected = aItem.Selected;
    }

    /// <summary>
    /// The glyph size is measured once and cached in mGlyphSize before GlyphBounds is read, because
    /// GlyphBounds sizes and centers the rectangle from it.
    /// </summary>
    public void DrawGlyph(Graphics aGraphics) {
      if (RenderGlyphWithVisualStyles()) {
        VisualStyleElement lElement;
        if (Glyph == Glyph_t.eCollapsed) {
          lElement = VisualStyleElement.TreeView.Glyph.Closed;
        } else {
          lElement = VisualStyleElement.TreeView.Glyph.Opened;
        }
        VisualStyleRenderer lRenderer = new VisualStyleRenderer(lElement);
        if (mGlyphSize.IsEmpty) {
          mGlyphSize = lRenderer.GetPartSize(aGraphics, ThemeSizeType.True);
        }
        lRenderer.DrawBackground(aGraphics, GlyphBounds);
      } else {
        if (mGlyphSize.IsEmpty) {
          // Without visual styles the glyph is an 8x8 box. The horizontal bar runs from x+2 to x+6
          // at y+4; a collapsed glyph adds a vertical bar from y+2 to y+6 at x+4, making a plus.
          mGlyphSize = new Size(8, 8);
        }
        Rectangle lBounds = GlyphBounds;
        aGraphics.FillRectangle(SystemBrushes.Window, lBounds);
        aGraphics.DrawRectangle(SystemPens.ControlDark, lBounds);
        aGraphics.DrawLine(SystemPens.ControlDark,
          lBounds.X + 2, lBounds.Y + mGlyphSize.Height / 2,
          lBounds.X + mGlyphSize.Width - 2, lBounds.Y + mGlyphSize.Height / 2);
        if (Glyph == Glyph_t.eCollapsed) {
          aGraphics.DrawLine(SystemPens.ControlDark,
            lBounds.X + mGlyphSize.Width / 2, lBounds.Y + 2,
            lBounds.X + mGlyphSize.Width / 2, lBounds.Y + mGlyphSize.Height - 2);
        }
      }
    }

    public HorizontalAlignment TextAlign {
      get {
        return mTextAlign;
      }
    }

    /// <summary>
    /// A selected row uses Highlight when focused or when the list is disabled, and Control when
    /// selected but unfocused in an enabled list. An unselected disabled row uses Control, and any
    /// other row uses Window. BackColorBrush and BackColorPen repeat this choice and must stay in
    /// step with it.
    /// </summary>
    public new Color BackColor {
      get {
        if (IsSelected) {
          if (!HasFocus && Enabled) {
            return SystemColors.Control;
          }
          return SystemColors.Highlight;
        }
        if (!Enabled) {
          return SystemColors.Control;
        }
        return SystemColors.Window;
      }
    }

    public Brush BackColorBrush {
      get {
        if (IsSelected) {
          if (!HasFocus && Enabled) {
            return SystemBrushes.Control;
          }
          return SystemBrushes.Highlight;
        }
        if (!Enabled) {
          return SystemBrushes.Control;
        }
        return SystemBrushes.Window;
      }
    }

    public Pen BackColorPen {
      get {
        if (IsSelected) {
          if (!HasFocus && Enabled) {
            return SystemPens.Control;
          }
          return SystemPens.Highlight;
        }
        if (!Enabled) {
          return SystemPens.Control;
        }
        return SystemPens.Window;
      }
    }

    public Brush ForeColorBrush {
      get {
        if (mIsGrayedOut) {
          return SystemBrushes.GrayText;
        }
        return SystemBrushes.WindowText;
      }
    }

    /// <summary>
    /// Only ancestors are walked here, not the row itself. The row's own arrow, when present,
    /// instead sets a square glyph as tall as the row, centered on the arrow's midpoint.
    /// </summary>
    public Rectangle GlyphBounds {
      get {
        PointF lLocation = Bounds.Location;
        lLocation.X += Module1.ItemMarginWidth;
        for (RenderUtilItem_t lParent = Parent; lParent != null; lParent = lParent.Parent) {
          Image lParentArrowImage = lParent.DropDownArrowImage();
          if (lParentArrowImage != null) {
            lLocation.X += lParentArrowImage.Width;
          }
          if (lParent.BranchStyle != BranchStyle_t.eNone) {
            lLocation.X += Module1.BranchIndentWidth;
          }
        }
        Image lArrowImage = DropDownArrowImage();
        if (lArrowImage != null) {
          lLocation.X += lArrowImage.Width / 2;
          lLocation.X -= Bounds.Height / 2;
          return new Rectangle(Point.Round(lLocation), new Size(Bounds.Height, Bounds.Height));
        }
        // Without an arrow, the glyph is centered in the branch indent and vertically in the row.
        // With row height 20 and an 8x8 glyph, Y moves by 20/2 - 8/2 = 6 (integer division).
        lLocation.X += Module1.BranchIndentWidth / 2 - mGlyphSize.Width / 2;
        lLocation.Y += Bounds.Height / 2 - mGlyphSize.Height / 2;
        return new Rectangle(Point.Round(lLocation), mGlyphSize);
      }
    }

    public Image Image {
      get {
        // Yields null rather than throwing when there is no image list or the index is -1 or past
        // its end.
        if (ImageIndex != -1 && ImageList != null && ImageIndex < ImageList.Images.Count) {
          return ImageList.Images[ImageIndex];
        }
        return null;
      }
    }

    public NativeInterop.ProgressInfoIntf_t ProgressControl {
      get {
        return mProgressControl;
      }
      set {
        mProgressControl = value;
      }
    }

    public bool Enabled {
      get {
        // A row not yet in a list counts as enabled.
        return ListView == null || ListView.Enabled;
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

    public bool IsMouseHover {
      get {
        return mIsMouseHover;
      }
      set {
        mIsMouseHover = value;
      }
    }

    public bool HasFocus {
      get {
        // Setting false does not clear focus while editing or while the owning list has focus.
        return mHasFocus || IsEditing || (ListView != null && ListView.Focused);
      }
      set {
        mHasFocus = value;
      }
    }

    public DropDownArrow_t DropDownArrow {
      set {
        mDropDownArrow = value;
      }
    }

    /// <summary>
    /// Unlike GlyphBounds, this walk starts at the row itself, then also skips its image. X and
    /// Width change by the same amounts, so the right edge stays put. For example, a 16-wide arrow
    /// plus a 16-wide image shift the text 32 past the margin.
    /// </summary>
    public Rectangle TextBounds {
      get {
        Rectangle lBounds = Bounds;
        lBounds.X += Module1.ItemMarginWidth;
        lBounds.Width -= Module1.ItemMarginWidth;
        for (RenderUtilItem_t lItem = this; lItem != null; lItem = lItem.Parent) {
          Image lArrowImage = lItem.DropDownArrowImage();
          if (lArrowImage != null) {
            lBounds.X += lArrowImage.Width;
            lBounds.Width -= lArrowImage.Width;
          }
          if (lItem.BranchStyle != BranchStyle_t.eNone) {
            lBounds.X += Module1.BranchIndentWidth;
            lBounds.Width -= Module1.BranchIndentWidth;
          }
        }
        Image lImage = Image;
        if (lImage != null) {
          lBounds.X += lImage.Width;
          lBounds.Width -= lImage.Width;
        }
        return lBounds;
      }
    }

    /// <summary>
    /// Null when no arrow is set. Otherwise the collapsed or expanded image is chosen, using its
    /// hot form while the mouse hovers.
    /// </summary>
    public Image DropDownArrowImage() {
      if (mDropDownArrow != null) {
        if (Collapsed) {
          return mDropDownArrow.Image(IsMouseHover
            ? DropDownArrow_t.Type_t.eCollapsedHot
            : DropDownArrow_t.Type_t.eCollapsedNormal);
        }
        return mDropDownArrow.Image(IsMouseHover
          ? DropDownArrow_t.Type_t.eExpandedHot
          : DropDownArrow_t.Type_t.eExpandedNormal);
      }
      return null;
    }

    public Image InfoImage {
      get {
        return InfoIconImage;
      }
      set {
        InfoIconImage = value;
      }
    }

    public Rectangle InfoImageBounds {
      get {
        if (InfoIconImage != null) {
          // X is measured from Bounds.Width, so the icon's right edge sits at the row's width. For
          // width 300 and a 16x16 icon in a 20-high row, it starts at x 284 and at Y plus 2.
          Point lLocation = new Point(Bounds.Width, Bounds.Y);
          lLocation.X -= InfoIconImage.Width;
          lLocation.Y += (Bounds.Height - InfoIconImage.Height) / 2;
          return new Rectangle(lLocation, new Size(InfoIconImage.Width, InfoIconImage.Height));
        }
        return Rectangle.Empty;
      }
    }

    public virtual void Draw(DrawListViewItemEventArgs aArgs) {
      Module1.DrawListItem(aArgs, this);
    }

    public virtual BranchStyle_t BranchStyle {
      get {
        return BranchStyle_t.eNone;
      }
    }

    public virtual bool CanBeSelected {
      get {
        return true;
      }
    }

    /// <summary>
    /// The setter discards the value; the base row never collapses. Subclasses that override this
    /// store it.
    /// </summary>
    public virtual bool CanCollapse {
      get {
        return false;
      }
      set {
      }
    }

    public virtual bool Collapsed {
      get {
        return false;
      }
      set {
      }
    }

    public virtual Glyph_t Glyph {
      get {
        return Glyph_t.eNone;
      }
    }

    public virtual bool IsLastChild {
      get {
        return true;
      }
    }

    public virtual bool IsSeparator {
      get {
        return false;
      }
      set {
      }
    }

    public virtual RenderUtilItem_t Parent {
      get {
        return null;
      }
    }

    /// <summary>
    /// Visual styles are used only when both the closed and opened glyph parts are defined, so
    /// DrawGlyph never asks for a part the theme lacks.
    /// </summary>
    private bool RenderGlyphWithVisualStyles() {
      return Application.RenderWithVisualStyles
        && VisualStyleRenderer.IsElementDefined(VisualStyleElement.TreeView.Glyph.Closed)
        && VisualStyleRenderer.IsElementDefined(VisualStyleElement.TreeView.Glyph.Opened);
    }
  }
}
