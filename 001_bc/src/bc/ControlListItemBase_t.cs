/*
 * Provides the base for items in a tree of list controls that pass selection, cut, double-click
 * and broadcast messages between parents and children. A child joined with AddChild sends its
 * Notified and ChildItemDoubleClicked events up to the parent; a parent joined with AddParent
 * sends its Broadcasted event down to the child. Selection is a property: setting IsSelected on a
 * selectable item focuses it, notifies upward and repaints it in the selected or non-selected
 * colour. Input on child controls is passed to the item's own mouse, key and drag handlers through
 * the Add*Handler helpers. Drag-and-drop starts once the pointer leaves a small box around the
 * press point.
 */
namespace bc
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal class ControlListItemBase_t : UserControl, ControlListIntf
    {
        /// <summary>
        /// Backing delegates for the four events. Each add and remove accessor below is
        /// synchronized on the instance, and each raise_ method copies the field to a local before
        /// calling it.
        /// </summary>
        private NotifyHandler mNotified;
        private BroadcastHandler mBroadcasted;
        private SelectionHandler mSelectionChanged;
        private EventHandler mChildItemDoubleClicked;
        /// <summary>
        /// The item held by SelectedItem; this class only stores it and never sets it itself.
        /// </summary>
        protected ControlListIntf selectedItem;
        /// <summary>
        /// Drag threshold box set on mouse down. Rectangle.Empty means no drag is pending.
        /// </summary>
        protected Rectangle mDragDropBox;
        protected bool mIsCut;
        protected bool mIsDraggable;
        protected bool mIsSelectable;
        protected bool mIsSelected;
        protected bool mIsTopLevel;
        /// <summary>
        /// Colours are stored boxed so that null can mean not set; the NonSelectedColor and
        /// SelectedColor getters then return their defaults.
        /// </summary>
        protected ValueType mNonSelectedColor;
        protected ValueType mSelectedColor;

        public virtual event BroadcastHandler Broadcasted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.mBroadcasted = (BroadcastHandler) Delegate.Combine(this.mBroadcasted, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.mBroadcasted = (BroadcastHandler) Delegate.Remove(this.mBroadcasted, value);
            }
        }

        public virtual event EventHandler ChildItemDoubleClicked
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.mChildItemDoubleClicked = (EventHandler) Delegate.Combine(this.mChildItemDoubleClicked, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.mChildItemDoubleClicked = (EventHandler) Delegate.Remove(this.mChildItemDoubleClicked, value);
            }
        }

        public virtual event NotifyHandler Notified
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.mNotified = (NotifyHandler) Delegate.Combine(this.mNotified, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.mNotified = (NotifyHandler) Delegate.Remove(this.mNotified, value);
            }
        }

        public virtual event SelectionHandler SelectionChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.mSelectionChanged = (SelectionHandler) Delegate.Combine(this.mSelectionChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.mSelectionChanged = (SelectionHandler) Delegate.Remove(this.mSelectionChanged, value);
            }
        }

        /// <summary>
        /// Defaults: not selectable, so IsSelected and IsCut ignore writes until IsSelectable is
        /// set to true; not draggable; top level.
        /// </summary>
        public ControlListItemBase_t()
        {
            this.mIsSelectable = false;
            this.mIsSelected = false;
            this.mIsCut = false;
            this.mIsTopLevel = true;
            this.mIsDraggable = false;
            bool flag = false;
            try
            {
                // Double-buffered user painting reduces flicker when BackColor changes on
                // selection.
                base.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Same as the default constructor but lets the caller make the item selectable.
        /// </summary>
        public ControlListItemBase_t(bool aIsSelectable)
        {
            this.mIsSelectable = aIsSelectable;
            this.mIsSelected = false;
            this.mIsCut = false;
            this.mIsTopLevel = true;
            this.mIsDraggable = false;
            bool flag = false;
            try
            {
                this.SetStyle((ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer) | ControlStyles.UserPaint, true);
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Same as the default constructor but sets both selectability and whether dragging starts
        /// DoDragDrop.
        /// </summary>
        public ControlListItemBase_t(bool aIsSelectable, bool aIsDraggable)
        {
            this.mIsSelectable = aIsSelectable;
            this.mIsSelected = false;
            this.mIsCut = false;
            this.mIsTopLevel = true;
            this.mIsDraggable = aIsDraggable;
            bool flag = false;
            try
            {
                this.SetStyle((ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer) | ControlStyles.UserPaint, true);
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Makes this item the receiver of the child's notifications and double-clicks; RemoveChild
        /// detaches the same two handlers.
        /// </summary>
        public virtual void AddChild(ControlListIntf aChild)
        {
            aChild.Notified += new NotifyHandler(this.HandleNotify);
            aChild.ChildItemDoubleClicked += new EventHandler(this.HandleChildMouseDoubleClick);
        }

        /// <summary>
        /// The protected overload lets a subclass place the item in a control other than itself;
        /// the public overload passes this.
        /// </summary>
        protected virtual void AddListItem(ControlListIntf theItem, Control theControl)
        {
            Module1.DockChildList(this, theControl, theItem);
        }

        public virtual void AddListItem(ControlListIntf theItem)
        {
            this.AddListItem(theItem, this);
        }

        protected virtual void InsertListItem(ControlListIntf aItem, int aRow, Control theControl)
        {
            Module1.InsertChildListAt(this, theControl, aItem, aRow);
        }

        public virtual void InsertListItem(ControlListIntf aItem, int aRow)
        {
            this.InsertListItem(aItem, aRow, this);
        }

        /// <summary>
        /// The argument is passed by reference, so Module1.RemoveChildList can replace the caller's
        /// local copy only.
        /// </summary>
        protected void RemoveListItem(ControlListIntf theItem, Control theControl)
        {
            Module1.RemoveChildList(this, theControl, ref theItem);
        }

        public virtual void RemoveListItem(ControlListIntf theItem)
        {
            this.RemoveListItem(theItem, (Control) this);
        }

        /// <summary>
        /// Empty here, like the next two hooks: calling them on this base class changes nothing.
        /// </summary>
        public virtual void ClearAllChildren()
        {
        }

        public virtual void ClearSelectableChildren()
        {
        }

        public virtual void GetAllSelectable(List<ControlListIntf> aItems)
        {
        }

        public virtual void InvalidateControl()
        {
            this.Invalidate(true);
        }

        /// <summary>
        /// Any click on the item or a registered child control selects it; this does nothing unless
        /// the item is selectable.
        /// </summary>
        public virtual void HandleMouseClick(object sender, MouseEventArgs e)
        {
            this.IsSelected = true;
        }

        /// <summary>
        /// Sends a message up to every parent that subscribed through AddChild.
        /// </summary>
        public virtual void OnNotify(object sender, ControlListEventArgs e)
        {
            this.raise_Notified(sender, e);
        }

        /// <summary>
        /// Sends a message down to every child that subscribed through AddParent.
        /// </summary>
        public virtual void OnBroadcast(object sender, ControlListEventArgs e)
        {
            this.raise_Broadcasted(sender, e);
        }

        public virtual void AddParent(ControlListIntf aParent)
        {
            aParent.Broadcasted += new BroadcastHandler(this.HandleBroadcast);
        }

        public virtual void RemoveParent(ControlListIntf aParent)
        {
            aParent.Broadcasted -= new BroadcastHandler(this.HandleBroadcast);
        }

        public virtual void RemoveChild(ControlListIntf aChild)
        {
            aChild.Notified -= new NotifyHandler(this.HandleNotify);
            aChild.ChildItemDoubleClicked -= new EventHandler(this.HandleChildMouseDoubleClick);
        }

        public virtual void Select(ControlListIntf aItem)
        {
            aItem.IsSelected = true;
        }

        /// <summary>
        /// Passes the tag to Module1.SelectFirstMatchingTag with this item as the root of the
        /// search.
        /// </summary>
        public virtual void SelectByTag(object aTag)
        {
            Module1.SelectFirstMatchingTag(this, aTag);
        }

        /// <summary>
        /// By default the item's Tag is the drag payload; it may be null if no tag was set.
        /// </summary>
        protected virtual object GetDragDropObject()
        {
            return this.Tag;
        }

        protected virtual void DrawCutState()
        {
        }

        /// <summary>
        /// When the parent is not selected, the non-selected colour is set before the broadcast is
        /// passed on; when it is selected, the selected colour is set after. The order of these
        /// steps decides which colour the item keeps after Module1.BroadcastSelection runs.
        /// </summary>
        protected virtual void HandleBroadcast(object sender, ControlListEventArgs e)
        {
            if (!e.ParentSelected)
            {
                this.BackColor = (Color) this.NonSelectedColor;
            }
            Module1.BroadcastSelection(this, sender, e);
            if (e.ParentSelected)
            {
                this.BackColor = (Color) this.SelectedColor;
            }
        }

        /// <summary>
        /// A mouse down on a registered child control is treated as a click on this item.
        /// </summary>
        protected virtual void HandleChildMouseClick(object sender, MouseEventArgs e)
        {
            this.HandleMouseClick(sender, e);
        }

        /// <summary>
        /// Forwards a child's double-click with the original sender, so the item that was
        /// double-clicked is still named as the event reaches the top of the tree.
        /// </summary>
        protected void HandleChildMouseDoubleClick(object sender, EventArgs e)
        {
            this.raise_ChildItemDoubleClicked(sender, e);
        }

        /// <summary>
        /// The key and mouse forwarders below pass the child's event args on unchanged to this
        /// item's own On* methods, so subclasses handle input in one place.
        /// </summary>
        protected void HandleChildPreviewKeyDown(object sender, PreviewKeyDownEventArgs aArgs)
        {
            this.OnPreviewKeyDown(aArgs);
        }

        protected void HandleChildKeyDown(object sender, KeyEventArgs aArgs)
        {
            this.OnKeyDown(aArgs);
        }

        protected void HandleChildKeyUp(object sender, KeyEventArgs aArgs)
        {
            this.OnKeyUp(aArgs);
        }

        protected void HandleChildKeyPress(object sender, KeyPressEventArgs aArgs)
        {
            this.OnKeyPress(aArgs);
        }

        protected virtual void HandleChildMouseDown(object sender, MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        protected virtual void HandleChildMouseMove(object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        protected virtual void HandleChildMouseUp(object sender, MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }

        protected virtual void HandleChildDragEnter(object sender, DragEventArgs aArgs)
        {
            this.OnDragEnter(aArgs);
        }

        protected virtual void HandleChildDragLeave(object sender, EventArgs aArgs)
        {
            this.OnDragLeave(aArgs);
        }

        protected virtual void HandleChildDragOver(object sender, DragEventArgs aArgs)
        {
            this.OnDragOver(aArgs);
        }

        protected virtual void HandleChildDragDrop(object sender, DragEventArgs aArgs)
        {
            this.OnDragDrop(aArgs);
        }

        /// <summary>
        /// MouseDown, not Click, is hooked, so a child control selects the item as soon as the
        /// button is pressed.
        /// </summary>
        protected virtual void AddClickHandler(Control theItem)
        {
            theItem.MouseDown += new MouseEventHandler(this.HandleChildMouseClick);
            theItem.DoubleClick += new EventHandler(this.HandleChildMouseDoubleClick);
        }

        /// <summary>
        /// Hooking the mouse events lets the drag threshold logic in OnMouseDown and OnMouseMove
        /// also run for presses on the child control.
        /// </summary>
        protected virtual void AddDragHandler(Control theItem)
        {
            theItem.MouseDown += new MouseEventHandler(this.HandleChildMouseDown);
            theItem.MouseMove += new MouseEventHandler(this.HandleChildMouseMove);
            theItem.MouseUp += new MouseEventHandler(this.HandleChildMouseUp);
            theItem.DragOver += new DragEventHandler(this.HandleChildDragOver);
            theItem.DragDrop += new DragEventHandler(this.HandleChildDragDrop);
            theItem.DragEnter += new DragEventHandler(this.HandleChildDragEnter);
            theItem.DragLeave += new EventHandler(this.HandleChildDragLeave);
        }

        /// <summary>
        /// Must detach the same handlers AddDragHandler attached; otherwise the child control keeps
        /// calling into this item.
        /// </summary>
        protected virtual void RemoveDragHandler(Control theItem)
        {
            theItem.MouseDown -= new MouseEventHandler(this.HandleChildMouseDown);
            theItem.MouseMove -= new MouseEventHandler(this.HandleChildMouseMove);
            theItem.MouseUp -= new MouseEventHandler(this.HandleChildMouseUp);
            theItem.DragOver -= new DragEventHandler(this.HandleChildDragOver);
            theItem.DragDrop -= new DragEventHandler(this.HandleChildDragDrop);
            theItem.DragEnter -= new DragEventHandler(this.HandleChildDragEnter);
            theItem.DragLeave -= new EventHandler(this.HandleChildDragLeave);
        }

        protected virtual void AddKeyHandler(Control theItem)
        {
            theItem.PreviewKeyDown += new PreviewKeyDownEventHandler(this.HandleChildPreviewKeyDown);
            theItem.KeyDown += new KeyEventHandler(this.HandleChildKeyDown);
            theItem.KeyUp += new KeyEventHandler(this.HandleChildKeyUp);
            theItem.KeyPress += new KeyPressEventHandler(this.HandleChildKeyPress);
        }

        protected virtual void RemoveKeyHandler(Control theItem)
        {
            theItem.PreviewKeyDown -= new PreviewKeyDownEventHandler(this.HandleChildPreviewKeyDown);
            theItem.KeyDown -= new KeyEventHandler(this.HandleChildKeyDown);
            theItem.KeyUp -= new KeyEventHandler(this.HandleChildKeyUp);
            theItem.KeyPress -= new KeyPressEventHandler(this.HandleChildKeyPress);
        }

        /// <summary>
        /// Every notification from a child goes through Module1.SelectAndNotify with this item as
        /// the receiver.
        /// </summary>
        protected virtual void HandleNotify(object sender, ControlListEventArgs e)
        {
            Module1.SelectAndNotify(this, sender, e);
        }

        /// <summary>
        /// Focus selects the item. The IsSelected setter also calls Focus, but it stores the new
        /// value before doing so, so the second pass sees no change and does not notify again.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            this.IsSelected = true;
            base.OnGotFocus(e);
        }

        protected override void OnMouseDown(MouseEventArgs aArgs)
        {
            base.OnMouseDown(aArgs);
            if (this.mIsDraggable)
            {
                // The box's top-left corner is the press point and its size is the system drag
                // size. For example, with a 4x4 drag size and a press at (10,10), the box covers x
                // 10 to 13 and y 10 to 13.
                Size dragSize = SystemInformation.DragSize;
                this.mDragDropBox = new Rectangle(new Point(aArgs.X, aArgs.Y), dragSize);
            }
        }

        protected override void OnMouseMove(MouseEventArgs aArgs)
        {
            base.OnMouseMove(aArgs);
            // A drag starts only while the left button is held, after a press has set the box, and
            // once the pointer leaves it. In the example above, moving to (14,10) or (9,10) starts
            // the drag.
            if ((this.mIsDraggable && ((aArgs.Button & MouseButtons.Left) != MouseButtons.None)) && (!this.mDragDropBox.IsEmpty && !this.mDragDropBox.Contains(aArgs.X, aArgs.Y)))
            {
                this.DoDragDrop(this.GetDragDropObject(), DragDropEffects.All);
                // The box is reset after DoDragDrop returns, so one press starts at most one drag.
                this.mDragDropBox = Rectangle.Empty;
            }
        }

        protected override void OnMouseUp(MouseEventArgs aArgs)
        {
            base.OnMouseUp(aArgs);
            // Releasing the button clears the pending drag, so a later move without a new press
            // does nothing.
            this.mDragDropBox = Rectangle.Empty;
        }

        protected override void OnSizeChanged(EventArgs aArgs)
        {
            // The double-buffer limit is raised before the base raises SizeChanged, so handlers of
            // that event repaint at the new size.
            Module1.GetApplication().ExpandDoubleBufferContextMaximumSize(this);
            base.OnSizeChanged(aArgs);
        }

        protected virtual void raise_Notified(object value0, ControlListEventArgs value1)
        {
            NotifyHandler handler1 = this.mNotified;
            if (handler1 != null)
            {
                handler1(value0, value1);
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            // The item reports itself as the sender; a parent linked by AddChild passes it on up
            // with the same sender.
            this.raise_ChildItemDoubleClicked(this, e);
        }

        public virtual bool IsCut
        {
            get
            {
                return this.mIsCut;
            }
            set
            {
                // Writes are ignored on non-selectable items. Only a change from not cut to cut
                // notifies parents, and any real change redraws; setting the same value twice does
                // neither.
                if (this.mIsSelectable)
                {
                    bool mIsCut = this.mIsCut;
                    this.mIsCut = value;
                    if (!mIsCut && value)
                    {
                        ControlListEventArgs e = new ControlListEventArgs();
                        e.Action = ControlListEventArgs.action.Cut;
                        this.OnNotify(this, e);
                    }
                    if (mIsCut != value)
                    {
                        this.DrawCutState();
                    }
                }
            }
        }

        public virtual bool IsSelectable
        {
            get
            {
                return this.mIsSelectable;
            }
            set
            {
                // Selection is cleared while the item is still selectable, because the IsSelected
                // setter ignores writes once mIsSelectable is false; reversing the two steps would
                // leave the item drawn as selected.
                if (!value)
                {
                    this.IsSelected = false;
                }
                this.mIsSelectable = value;
            }
        }

        public virtual bool IsSelected
        {
            get
            {
                return this.mIsSelected;
            }
            set
            {
                // Writes are ignored on non-selectable items. A change from false to true focuses
                // the item and sends an eCLICK notification; any real change repaints with the
                // matching colour.
                if (this.mIsSelectable)
                {
                    Color transparent;
                    bool mIsSelected = this.mIsSelected;
                    // The new value is stored before Focus is called, so the OnGotFocus path back
                    // into this setter sees no change.
                    this.mIsSelected = value;
                    if (!mIsSelected && value)
                    {
                        ControlListEventArgs e;
                        this.Focus();
                        e = new ControlListEventArgs();
                        e.Action = ControlListEventArgs.action.eCLICK;
                        this.OnNotify(this, e);
                    }
                    if (mIsSelected != value)
                    {
                        if (this.mIsSelected)
                        {
                            transparent = (Color) this.SelectedColor;
                        }
                        else
                        {
                            transparent = (Color) this.NonSelectedColor;
                        }
                        this.BackColor = transparent;
                        this.InvalidateControl();
                    }
                }
            }
        }

        public virtual bool IsTopLevel
        {
            get
            {
                return this.mIsTopLevel;
            }
            set
            {
                this.mIsTopLevel = value;
            }
        }

        public Color NonSelectedColor
        {
            get
            {
                ValueType mNonSelectedColor = this.mNonSelectedColor;
                // An unset colour reads as white.
                if (null == mNonSelectedColor)
                {
                    return Color.White;
                }
                return (Color)mNonSelectedColor;
            }
            set
            {
                this.mNonSelectedColor = value;
            }
        }

        public Color SelectedColor
        {
            get
            {
                ValueType mSelectedColor = this.mSelectedColor;
                // An unset colour reads as light blue.
                if (null == mSelectedColor)
                {
                    return Color.LightBlue;
                }
                return (Color)mSelectedColor;
            }
            set
            {
                this.mSelectedColor = value;
            }
        }

        public virtual ControlListIntf SelectedItem
        {
            get
            {
                return this.selectedItem;
            }
            set
            {
                this.selectedItem = value;
            }
        }

        protected virtual void raise_Broadcasted(object value0, ControlListEventArgs value1)
        {
            BroadcastHandler handler1 = this.mBroadcasted;
            if (handler1 != null)
            {
                handler1(value0, value1);
            }
        }

        protected virtual void raise_ChildItemDoubleClicked(object value0, EventArgs value1)
        {
            EventHandler handler1 = this.mChildItemDoubleClicked;
            if (handler1 != null)
            {
                handler1(value0, value1);
            }
        }

        protected virtual void raise_SelectionChanged(object value0, EventArgs value1)
        {
            SelectionHandler handler1 = this.mSelectionChanged;
            if (handler1 != null)
            {
                handler1(value0, value1);
            }
        }
    }

    /// <summary>
    /// Carries one message through the item tree. Action defaults to eCLICK, the enum's zero value,
    /// and ParentSelected defaults to false.
    /// </summary>
    internal class ControlListEventArgs : EventArgs
    {
        private action mAction;
        private bool mParentSelected;

        public action Action
        {
            get
            {
                return this.mAction;
            }
            set
            {
                this.mAction = value;
            }
        }

        /// <summary>
        /// Read by HandleBroadcast to choose the child's background colour.
        /// </summary>
        public bool ParentSelected
        {
            get
            {
                return this.mParentSelected;
            }
            set
            {
                this.mParentSelected = value;
            }
        }

        public enum action
        {
            eCLICK = 0,
            eDELETE = 1,
            Cut = 2,
            eExpand = 3,
            eCollapse = 4,
            eRevert = 5
        }

        // The revert action as TripPlannerHubContainer_t.ProcessBroadcast compares it.
        public const action ActionRevert = action.eRevert;
    }
}
