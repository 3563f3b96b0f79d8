/*
 * A single-column table panel that acts as one node in a tree of list items through the
 * ControlListIntf contract. It holds selectable, selected, cut and top-level flags and hosts its
 * child items as its own controls. Adding, inserting, removing and tag selection are handed to
 * Module1 helpers, which get this panel as both the list and the container. AddChild hooks a
 * child's Notified and ChildItemDoubleClicked events and AddParent hooks the parent's Broadcasted
 * event; the matching Remove calls unhook them. Clearing and collecting recurse into children
 * before acting on each level.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{
    internal class ControlListTable_t : TableLayoutPanel, ControlListIntf
    {
        /// <summary>
        /// Set only by the constructor or the IsSelectable property; GetAllSelectable uses it to
        /// decide whether this panel itself is collected.
        /// </summary>
        private Boolean mIsSelectable;
        private Boolean mIsSelected;
        private Boolean mIsCut;
        private Boolean mIsTopLevel;
        /// <summary>
        /// Only stored and returned through SelectedItem; no other shown code here assigns it.
        /// </summary>
        private ControlListIntf mSelectedItem;
        private System.ComponentModel.Container components;

        /// <summary>
        /// If InitializeComponent or SetStyle throws, the partly built control is disposed before
        /// the exception is rethrown, so no half-made window is left behind.
        /// </summary>
        public ControlListTable_t(bool aIsSelectable)
        {
            mIsSelectable = aIsSelectable;
            mIsSelected = false;
            mIsCut = false;
            mIsTopLevel = true;
            try
            {
                InitializeComponent();

                // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer routes all
                // painting through an off-screen buffer during WM_PAINT, which avoids flicker as
                // rows redraw.
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// Same as the other constructor with aIsSelectable set to false.
        /// </summary>
        public ControlListTable_t()
        {
            mIsSelectable = false;
            mIsSelected = false;
            mIsCut = false;
            mIsTopLevel = true;
            try
            {
                InitializeComponent();

                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// One column at 100 percent and an auto-sized row make each item span the full width while
        /// rows grow to fit their content; the later Name and Size assignments overwrite the
        /// earlier ones.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.ColumnCount = 1;
            this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "tableLayoutPanel1";
            this.RowCount = 1;
            this.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.Size = new System.Drawing.Size(100, 100);
            this.TabIndex = 0;
            // 
            // ControlListTable_t
            // 
            this.Name = "ControlListTable_t";
            this.Size = new System.Drawing.Size(228, 236);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Subclasses override this to control how many columns the list items are expected to occupy.
        /// </summary>
        /// <param name="aItem">The item being added that might or might not use more than one column in its layout.</param>
        /// <param name="aRow">The row this item will be inserted at.</param>
        public virtual void InsertListItem(ControlListIntf aItem, Int32 aRow)
        {
            // The panel is passed twice because it is both the logical list and the control that
            // physically holds the item.
            Module1.InsertChildListAt(this, this, aItem, aRow);
        }

        public void ForceRefresh()
        {
            // Refresh repaints synchronously at once, unlike InvalidateControl, which only queues
            // a repaint of this control and its children.
            Refresh();
        }

        #region ControlListIntf

        public virtual bool IsSelectable
        {
            get
            {
                return mIsSelectable;
            }

            set
            {
                mIsSelectable = value;
            }
        }

        public virtual bool IsSelected
        {
            get
            {
                return mIsSelected;
            }
            set
            {
                mIsSelected = value;
            }
        }

        public virtual bool IsCut
        {
            get
            {
                return mIsCut;
            }
            set
            {
                mIsCut = value;
            }
        }

        public virtual bool IsTopLevel
        {
            get
            {
                return mIsTopLevel;
            }
            set
            {
                mIsTopLevel = value;
            }
        }

        public virtual ControlListIntf SelectedItem
        {
            get
            {
                return mSelectedItem;
            }
            set
            {
                mSelectedItem = value;
            }
        }

        public virtual event NotifyHandler Notified;

        protected virtual void raise_Notified(object sender, ControlListEventArgs e)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot leave a null to invoke; the other raise methods follow the same
            // pattern.
            NotifyHandler handler = Notified;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public virtual event BroadcastHandler Broadcasted;

        protected virtual void raise_Broadcasted(object sender, ControlListEventArgs e)
        {
            BroadcastHandler handler = Broadcasted;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public virtual event SelectionHandler SelectionChanged;

        protected virtual void raise_SelectionChanged(object sender, EventArgs e)
        {
            SelectionHandler handler = SelectionChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public virtual event EventHandler ChildItemDoubleClicked;

        protected virtual void raise_ChildItemDoubleClicked(object sender, EventArgs e)
        {
            EventHandler handler = ChildItemDoubleClicked;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public virtual void AddListItem(ControlListIntf aItem)
        {
            Module1.DockChildList(this, this, aItem);
        }

        public virtual void RemoveListItem(ControlListIntf aItem)
        {
            // The helper takes the item by reference, so any change it makes reaches only this
            // method's parameter, not the caller's variable.
            Module1.RemoveChildList(this, this, ref aItem);
        }

        public virtual void ClearAllChildren()
        {
            this.SuspendLayout();
            // Walks backwards because removing a control shifts the indices after it; a forward
            // loop would skip the item that moved into the removed slot. Each child is emptied
            // before it is removed, so the whole subtree goes, and layout is suspended so it runs
            // once at the end.
            for (Int32 i = (Controls.Count - 1); i >= 0; --i)
            {
                ControlListIntf ctrl = Controls[i] as ControlListIntf;
                if (ctrl != null)
                {
                    ctrl.ClearAllChildren();
                    RemoveListItem(ctrl);
                }
            }
            this.ResumeLayout();
        }

        public virtual void ClearSelectableChildren()
        {
            this.SuspendLayout();
            for (Int32 i = (Controls.Count - 1); i >= 0; --i)
            {
                ControlListIntf ctrl = Controls[i] as ControlListIntf;
                if (ctrl != null)
                {
                    // A child's selectable descendants are cleared even when the child itself is
                    // kept for not being selectable; controls that are not ControlListIntf are
                    // left in place.
                    ctrl.ClearSelectableChildren();

                    if (ctrl.IsSelectable)
                    {
                        RemoveListItem(ctrl);
                    }
                }
            }
            this.ResumeLayout();
        }

        public virtual void GetAllSelectable(List<ControlListIntf> aOutputList)
        {
            // Children report before the panel adds itself: a selectable table holding one
            // selectable child appends the child first, then the table.
            foreach (Control itemCtrl in Controls)
            {
                ControlListIntf item = itemCtrl as ControlListIntf;
                if (item != null)
                {
                    item.GetAllSelectable(aOutputList);
                }
            }

            if (IsSelectable)
            {
                aOutputList.Add(this);
            }
        }

        #endregion // ControlListIntf

        public virtual void InvalidateControl()
        {
            Invalidate(true);
        }

        public virtual void OnNotify(object sender, ControlListEventArgs e)
        {
            raise_Notified(sender, e);
        }

        protected override void OnSizeChanged(EventArgs aArgs)
        {
            // Grows the application's double-buffer area to this control's new size before the
            // base method raises SizeChanged to subscribers.
            Module1.GetApplication().ExpandDoubleBufferContextMaximumSize(this);

            base.OnSizeChanged(aArgs);
        }

        public virtual void OnBroadcast(object sender, ControlListEventArgs e)
        {
            raise_Broadcasted(sender, e);
        }

        public virtual void AddParent(ControlListIntf aParent)
        {
            // Broadcasts from the parent arrive at HandleBroadcast, which passes them to
            // Module1.BroadcastSelection.
            aParent.Broadcasted += new BroadcastHandler(HandleBroadcast);
        }

        public virtual void AddChild(ControlListIntf aChild)
        {
            aChild.Notified += new NotifyHandler(HandleNotify);
            aChild.ChildItemDoubleClicked += new EventHandler(HandleChildMouseDoubleClick);
        }

        public virtual void RemoveParent(ControlListIntf aParent)
        {
            // Removing with a new delegate works because delegates compare equal when target and
            // method match, so this drops the handler AddParent added.
            aParent.Broadcasted -= new BroadcastHandler(HandleBroadcast);
        }

        public virtual void RemoveChild(ControlListIntf aChild)
        {
            aChild.Notified -= new NotifyHandler(HandleNotify);
            aChild.ChildItemDoubleClicked -= new EventHandler(HandleChildMouseDoubleClick);
        }

        /// <summary>
        /// Only sets the item's flag; SelectedItem is not changed and SelectionChanged is not
        /// raised here.
        /// </summary>
        public virtual void Select(ControlListIntf aItem)
        {
            aItem.IsSelected = true;
        }

        public virtual void SelectByTag(Object aTag)
        {
            Module1.SelectFirstMatchingTag(this, aTag);
        }

        /// <summary>
        /// Notifications from any hooked child go to Module1.SelectAndNotify with this panel as the
        /// list.
        /// </summary>
        protected virtual void HandleNotify(object sender, ControlListEventArgs e)
        {
            Module1.SelectAndNotify(this, sender, e);
        }

        protected virtual void HandleBroadcast(object sender, ControlListEventArgs e)
        {
            Module1.BroadcastSelection(this, sender, e);
        }

        /// <summary>
        /// Forwards the original sender, so in nested tables listeners higher up still see the item
        /// that was double-clicked rather than the intermediate table.
        /// </summary>
        private void HandleChildMouseDoubleClick(object sender, EventArgs e)
        {
            raise_ChildItemDoubleClicked(sender, e);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Contained components are disposed only on explicit disposal; the finally makes sure
            // base disposal still runs if that throws.
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }
    }
}
