/*
 * Lets the user drag a rectangle on a registered map panel and reports it as a new avoidance area.
 * A left press stores the start position in a native handle and draws a zero-size marquee on that
 * panel. Moves redraw the marquee from that start to the mouse on the same panel. The release
 * draws the final box on every target panel and raises AvoidanceAreaFinished with the box read
 * from the released panel's marquee. Popup lists are kept per panel and disposed on unregister,
 * and marquees and popup lists are both disposed with the tool.
 */
namespace bc
{
    internal partial class AreaAvoidancesCreateTool_t : PanningTool_t
    {
        /// <summary>
        /// Listener list for AvoidanceAreaFinished, combined and removed under the synchronized
        /// accessors below.
        /// </summary>
        private AvoidanceAreaChangedHandler_t mAvoidanceAreaFinished;
        /// <summary>
        /// True between an accepted left press and its release, and the move and up handlers ignore
        /// events while it is false.
        /// </summary>
        private bool mLButtonDown;

        private bool mEnabled;

        /// <summary>
        /// Holds one marquee per panel: CreateNewMarquee replaces the entry, and DestroyMarquee
        /// removes it before disposing it.
        /// </summary>
        private System.Collections.Generic.Dictionary<System.Windows.Forms.Panel, NativeInterop.PersistentMarqueeIntf_t> mMarquees;

        private System.Windows.Forms.Cursor mToolCursor;

        private System.Collections.Generic.Dictionary<System.Windows.Forms.Panel, PopupList_t> mPopupLists;

        /// <summary>
        /// Owns the native start point of the current drag, which each accepted press resets to a
        /// fresh allocation; Dispose disposes it last.
        /// </summary>
        private readonly NativeInterop.PositionHandle mPreviousPoint;

        public AreaAvoidancesCreateTool_t()
        {
            this.mEnabled = true;
            this.mLButtonDown = false;
            this.mMarquees = new System.Collections.Generic.Dictionary<System.Windows.Forms.Panel, NativeInterop.PersistentMarqueeIntf_t>();
            this.mPopupLists = new System.Collections.Generic.Dictionary<System.Windows.Forms.Panel, PopupList_t>();
            this.mToolCursor = Module1.GetCursorFactory().AvoidancesCreateTool();
            this.mPreviousPoint = new NativeInterop.PositionHandle();
        }

        public event AvoidanceAreaChangedHandler_t AvoidanceAreaFinished
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mAvoidanceAreaFinished = (AvoidanceAreaChangedHandler_t)System.Delegate.Combine(this.mAvoidanceAreaFinished, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mAvoidanceAreaFinished = (AvoidanceAreaChangedHandler_t)System.Delegate.Remove(this.mAvoidanceAreaFinished, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected unsafe void raise_AvoidanceAreaFinished(geo.Box_t* value0)
        {
            // The delegate is copied to a local first, so a concurrent remove that empties the
            // list between the null check and the call cannot leave a null to invoke.
            AvoidanceAreaChangedHandler_t avoidanceAreaChangedHandler_t = this.mAvoidanceAreaFinished;
            if (avoidanceAreaChangedHandler_t != null)
            {
                avoidanceAreaChangedHandler_t.Invoke(value0);
            }
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool IsInhibited(System.Windows.Forms.Control aControl)
        {
            // Clearing mEnabled inhibits the tool on every control, whatever the base decides.
            return base.IsInhibited(aControl) || !this.mEnabled;
        }

        protected override void RegisterHandlers(System.Windows.Forms.Panel aControl)
        {
            base.RegisterHandlers(aControl);
            aControl.MouseDown += this.HandleMouseDown;
            aControl.MouseUp += this.HandleMouseUp;
            aControl.MouseMove += this.HandleMouseMove;
            // Indexing mTargets throws if the panel has no target entry, so the target must be
            // present by the time handlers are registered.
            PopupList_t popupList_t = new PopupList_t(this.mTargets[aControl]);
            popupList_t.Initialize();
            // Registering a panel twice replaces its popup list: the new one is built and
            // initialized first, then the old one is disposed, so the dictionary never keeps a
            // disposed list.
            if (this.mPopupLists.ContainsKey(aControl))
            {
                System.IDisposable disposable = this.mPopupLists[aControl];
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            this.mPopupLists[aControl] = popupList_t;
        }

        protected override void UnregisterHandlers(System.Windows.Forms.Panel aControl)
        {
            base.UnregisterHandlers(aControl);
            aControl.MouseDown -= this.HandleMouseDown;
            aControl.MouseUp -= this.HandleMouseUp;
            aControl.MouseMove -= this.HandleMouseMove;
            // The panel's popup list is disposed and dropped, and a panel without one is skipped.
            if (this.mPopupLists.ContainsKey(aControl))
            {
                System.IDisposable disposable = this.mPopupLists[aControl];
                if (disposable != null)
                {
                    disposable.Dispose();
                }
                this.mPopupLists.Remove(aControl);
            }
        }

        protected override void SetCursor(System.Windows.Forms.Panel aControl)
        {
            aControl.Cursor = this.mToolCursor;
        }

        private void DestroyMarquee(System.Windows.Forms.Panel aControl)
        {
            if (this.mMarquees.ContainsKey(aControl))
            {
                NativeInterop.PersistentMarqueeIntf_t persistentMarqueeIntf_t = this.mMarquees[aControl];
                // The entry is removed before disposal, so even if Dispose throws, the dictionary
                // no longer refers to the marquee.
                this.mMarquees.Remove(aControl);
                // The marquee is disposed only when it implements IDisposable; otherwise the entry
                // is just dropped.
                System.IDisposable disposable = persistentMarqueeIntf_t as System.IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// The panel's marquee is replaced by one spanning the two corners, drawn in the highlight
        /// colour, its legs lit in the hot-track colour when the mouse is over them.
        /// </summary>
        private unsafe void CreateNewMarquee(geo.Position_t* aStartPoint, geo.Position_t* aEndPoint, System.Windows.Forms.Panel aControl)
        {
            // The old marquee is disposed before the new one is created, so a panel holds at most
            // one at a time.
            this.DestroyMarquee(aControl);
            gdi.Color_t outline;
            // Both colours are packed ARGB ints held in stack locals whose addresses are passed to
            // the overlay for this call.
            outline.Value = System.Drawing.SystemColors.Highlight.ToArgb();
            gdi.Color_t highlight;
            highlight.Value = System.Drawing.SystemColors.HotTrack.ToArgb();
            this.mMarquees[aControl] = this.mTargets[aControl].Overlay.CreatePersistentMarquee(aStartPoint, aEndPoint, &outline, &highlight);
        }

        /// <summary>
        /// The tool's own part of disposal: its marquees and popup lists go.
        /// </summary>
        private void DestroyTool()
        {
            if (this.mMarquees != null)
            {
                // The keys are copied into a list because DestroyMarquee removes entries, and
                // removing from a Dictionary while enumerating its keys throws
                // InvalidOperationException.
                foreach (System.Windows.Forms.Panel aControl in new System.Collections.Generic.List<System.Windows.Forms.Panel>(this.mMarquees.Keys))
                {
                    this.DestroyMarquee(aControl);
                }
            }
            if (this.mPopupLists != null)
            {
                // Values are only disposed here, not removed, so enumerating directly is fine, and
                // Clear empties the map afterwards.
                foreach (PopupList_t popupList_t in this.mPopupLists.Values)
                {
                    System.IDisposable disposable = popupList_t;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
                this.mPopupLists.Clear();
            }
        }

        /// <summary>
        /// The map position under the mouse, as the panel's nearest search finds it.
        /// </summary>
        private unsafe void PositionAt(System.Windows.Forms.Panel aControl, System.Windows.Forms.MouseEventArgs aArgs, geo.Position_t* aPosition)
        {
            // The panel's target is indexed directly, so it must exist; the position is written
            // into the caller's storage.
            Module1.ScreenToPosition(this.mTargets[aControl].NearestSearch, aArgs.X, aArgs.Y, aPosition);
        }

        /// <summary>
        /// A left press on an enabled view starts a new box at the point under the mouse.
        /// </summary>
        private unsafe void HandleMouseDown(object aSender, System.Windows.Forms.MouseEventArgs aArgs)
        {
            System.Windows.Forms.Panel control = (System.Windows.Forms.Panel)aSender;
            // The press is ignored unless the tool is selected, the panel is not inhibited and the
            // left button was pressed.
            if (!this.IsSelected() || this.IsInhibited(control) || aArgs.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }
            control.Focus();
            // The start point is allocated natively so that mPreviousPoint can own it, and Reset
            // hands it over to the handle.
            geo.Position_t* start = (geo.Position_t*)Module1.@new(8u);
            this.PositionAt(control, aArgs, start);
            this.mPreviousPoint.Reset(start);
            this.mLButtonDown = true;
            // Start and end are the same point, so the first marquee has zero size: a press at
            // (10, 20) gives the box (10, 20)-(10, 20), on this panel only.
            this.SetBoundingBox(start, start, control);
        }

        /// <summary>
        /// While the button is down the box follows the mouse on the view being drawn on.
        /// </summary>
        private unsafe void HandleMouseMove(object aSender, System.Windows.Forms.MouseEventArgs aArgs)
        {
            System.Windows.Forms.Panel control = (System.Windows.Forms.Panel)aSender;
            // The button is not checked here, so mLButtonDown alone tells whether a drag is under
            // way; the target check drops moves on panels that are not registered.
            if (!this.mLButtonDown || !this.mTargets.ContainsKey(control))
            {
                return;
            }
            geo.Position_t end;
            this.PositionAt(control, aArgs, &end);
            // Only the panel under the mouse is redrawn, and the end point lives on the stack just
            // for this call.
            this.SetBoundingBox(NativeInterop.PositionHandle.op_PointerDereference(this.mPreviousPoint), &end, control);
        }

        /// <summary>
        /// The release closes the box: every view shows it and the listeners get it as the new
        /// avoidance area.
        /// </summary>
        private unsafe void HandleMouseUp(object aSender, System.Windows.Forms.MouseEventArgs aArgs)
        {
            System.Windows.Forms.Panel control = (System.Windows.Forms.Panel)aSender;
            if (!this.mLButtonDown || aArgs.Button != System.Windows.Forms.MouseButtons.Left || !this.mTargets.ContainsKey(control))
            {
                return;
            }
            // The flag is cleared before the box is built, so any later move stops redrawing.
            this.mLButtonDown = false;
            geo.Position_t end;
            this.PositionAt(control, aArgs, &end);
            // The two-argument overload redraws the final box on every target panel, not only on
            // this one.
            this.SetBoundingBox(NativeInterop.PositionHandle.op_PointerDereference(this.mPreviousPoint), &end);
            geo.Box_t box;
            // The box comes from this panel's marquee, which the line above has just recreated
            // because this panel is among the targets; it is written into the stack local and
            // passed to the listeners.
            this.raise_AvoidanceAreaFinished(this.mMarquees[control].Box(&box));
        }

        private unsafe void SetBoundingBox(geo.Position_t* aStartPoint, geo.Position_t* aEndPoint)
        {
            // Walks every registered panel and gives each its own new marquee over the same two
            // points.
            System.Collections.Generic.Dictionary<System.Windows.Forms.Panel, Tool_t.ToolTarget_t>.KeyCollection.Enumerator enumerator = this.mTargets.Keys.GetEnumerator();
            if (enumerator.MoveNext())
            {
                do
                {
                    System.Windows.Forms.Panel aControl = enumerator.Current;
                    if (aControl != null)
                    {
                        this.CreateNewMarquee(aStartPoint, aEndPoint, aControl);
                    }
                }
                while (enumerator.MoveNext());
            }
        }

        private unsafe void SetBoundingBox(geo.Position_t* aStartPoint, geo.Position_t* aEndPoint, System.Windows.Forms.Panel aControl)
        {
            if (aControl != null)
            {
                this.CreateNewMarquee(aStartPoint, aEndPoint, aControl);
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Each step sits in a finally, so the base disposal and the start-point handle still
            // run if an earlier step throws, and the handle goes last.
            if (disposing)
            {
                try
                {
                    this.DestroyTool();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        this.mPreviousPoint.Dispose();
                    }
                }
            }
            else
            {
                // On the finalizer path only the base runs, and the dictionaries and the handle
                // are not touched.
                base.Dispose(false);
            }
        }
    }
}
