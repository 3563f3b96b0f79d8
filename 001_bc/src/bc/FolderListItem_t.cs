/*
 * Shows one display group as a row in a RenderUtilItem_t-drawn list and reads its state live from
 * the group instead of caching it. Tree shape comes from a dictionary of rows keyed by group Id.
 * Parent looks up the parent group's row there, and IsLastChild checks which sibling rows are
 * actually in the ListView to pick the branch line. Collapsing and expanding go through the
 * display-group manager, and progress events redraw only this row. Unregister detaches those
 * progress handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
    internal partial class FolderListItem_t : RenderUtilItem_t
    {
        private DisplayGroup_t mDisplayGroup;

        /// <summary>
        /// Drawn over InfoImageBounds only while the row is selected; when it is null, nothing
        /// extra is drawn.
        /// </summary>
        private Image mInfoImage;

        /// <summary>
        /// Holds the same dictionary object the caller passed in, so rows added to or removed from
        /// it later are seen by every lookup here.
        /// </summary>
        private Dictionary<Guid, FolderListItem_t> mItemsDictionary;

        /// <summary>
        /// One row of a folder list: shows aDisplayGroup (its Tag), finds the rows of its parent
        /// and siblings in aItemsDictionary, the list's rows by group id, and redraws while the
        /// group's progress changes.
        /// </summary>
        public FolderListItem_t(DisplayGroup_t aDisplayGroup, Dictionary<Guid, FolderListItem_t> aItemsDictionary)
        {
            this.mDisplayGroup = aDisplayGroup;
            this.mItemsDictionary = aItemsDictionary;
            this.Text = aDisplayGroup.Name;
            this.Tag = aDisplayGroup;
            this.mProgressControl = aDisplayGroup.ProgressControl;
            if (aDisplayGroup.ProgressControl != null)
            {
                // These handlers keep the row reachable from the progress control until Unregister
                // removes them.
                aDisplayGroup.ProgressControl.ProgressFinished += new EventHandler(this.HandleRedrawProgress);
                aDisplayGroup.ProgressControl.ValueChanged += new EventHandler(this.HandleRedrawProgress);
            }
        }

        public void Unregister()
        {
            if (this.mDisplayGroup.ProgressControl != null)
            {
                this.mDisplayGroup.ProgressControl.ProgressFinished -= new EventHandler(this.HandleRedrawProgress);
                this.mDisplayGroup.ProgressControl.ValueChanged -= new EventHandler(this.HandleRedrawProgress);
            }
        }


        public DisplayGroup_t DisplayGroup
        {
            get
            {
                return this.mDisplayGroup;
            }
        }

        public override void Draw(DrawListViewItemEventArgs e)
        {
            // The base draws the row first, so the info image lands on top of it.
            base.Draw(e);
            if (base.IsSelected && this.mInfoImage != null)
            {
                Rectangle infoImageBounds = base.InfoImageBounds;
                e.Graphics.DrawImage(this.mInfoImage, infoImageBounds);
            }
        }


        public override RenderUtilItem_t.BranchStyle_t BranchStyle
        {
            get
            {
                // Rows directly under a root, or with no parent, draw no branch. Any other row
                // draws a full vertical line, unless it is the last shown child; that line stops
                // at the middle, ending the column at the final sibling.
                if (this.ParentIsNullOrRootNode())
                {
                    return RenderUtilItem_t.BranchStyle_t.eNone;
                }
                if (!this.IsLastChild)
                {
                    return RenderUtilItem_t.BranchStyle_t.eTopToBottom;
                }

                return RenderUtilItem_t.BranchStyle_t.eTopToMiddle;
            }
        }

        public override bool CanBeSelected
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mDisplayGroup.CanBeSelected;
            }
        }

        public override bool CanCollapse
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mDisplayGroup.CanCollapse;
            }
        }

        public override bool Collapsed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mDisplayGroup.Collapsed;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // The setter stores nothing itself. It asks the manager to collapse or expand the
                // group, and the getter reads the group's state back.
                if (value)
                {
                    Module1.GetDisplayGroupManager().CollapseDisplayGroup(this.mDisplayGroup);
                }
                else
                {
                    Module1.GetDisplayGroupManager().ExpandDisplayGroup(this.mDisplayGroup);
                }
            }
        }


        public override RenderUtilItem_t.Glyph_t Glyph
        {
            get
            {
                // Shows a toggle only for a collapsible group that has children; a collapsible
                // group with no children gets none.
                if (this.CanCollapse && this.mDisplayGroup.Children.Count > 0)
                {
                    if (this.Collapsed)
                    {
                        return RenderUtilItem_t.Glyph_t.eCollapsed;
                    }

                    return RenderUtilItem_t.Glyph_t.eExpanded;
                }
                else
                {
                    return RenderUtilItem_t.Glyph_t.eNone;
                }
            }
        }

        public override bool IsLastChild
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (this.ParentIsNullOrRootNode())
                {
                    return base.IsLastChild;
                }
                DisplayGroup_t parent = this.mDisplayGroup.Parent;

                // With no ListView, the answer comes from the model alone: the last entry in the
                // parent's Children.
                if (this.ListView == null)
                {
                    int count = parent.Children.Count;
                    return this.mDisplayGroup == parent.Children[count - 1];
                }
                // Otherwise the last child whose row is in both mItemsDictionary and
                // ListView.Items wins. Example: with children A, B and C, where C has no row in
                // the ListView, B counts as last and draws the branch end even though C follows it
                // in the model.
                DisplayGroup_t lastShownChild = null;
                foreach (DisplayGroup_t child in parent.Children)
                {
                    Guid index = child.Id;

                    if (this.mItemsDictionary.ContainsKey(index))
                    {
                        Guid key = child.Id;
                        if (this.ListView.Items.Contains(this.mItemsDictionary[key]))
                        {
                            lastShownChild = child;
                        }
                    }
                }

                return this.mDisplayGroup == lastShownChild;
            }
        }

        public override bool IsSeparator
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mDisplayGroup.IsSeparator;
            }
        }

        public override RenderUtilItem_t Parent
        {
            get
            {
                // Returns null both for a group with no parent and for one whose parent has no row
                // in the dictionary.
                if (this.mDisplayGroup.Parent != null)
                {
                    Guid id = this.mDisplayGroup.Parent.Id;
                    if (this.mItemsDictionary.ContainsKey(id))
                    {
                        Guid key = this.mDisplayGroup.Parent.Id;
                        return this.mItemsDictionary[key];
                    }
                }
                return null;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool ParentIsNullOrRootNode()
        {
            DisplayGroup_t parent = this.mDisplayGroup.Parent;
            // A row whose parent is one of the manager's roots counts as top level, just like a
            // row with no parent.
            foreach (DisplayGroup_t root in Module1.GetDisplayGroupManager().Roots)
            {
                if (parent == root)
                {
                    return true;
                }
            }

            return parent == null;
        }

        private void HandleRedrawProgress(object aObject, EventArgs aArgs)
        {
            // Rows not yet in a ListView, or with Index -1, are skipped. Otherwise only this row
            // is invalidated, and because invalidateOnly is true the repaint waits for the next
            // paint.
            if (this.ListView != null)
            {
                if (this.Index != -1)
                {
                    this.ListView.RedrawItems(this.Index, this.Index, true);
                }
            }
        }
    }
}
