/*
 * Wraps native map and base-station objects for a Windows Forms app and holds a few of its
 * controls. Handle classes own a native pointer that starts null, and split disposal into a
 * managed and an unmanaged release. The 2D and 3D rubber bands take via-point edits and pass them
 * to native code. A singleton event source is built with a native observer and passes settings
 * notifications to its .NET subscribers. A toolbar of stats labels, an Enter-key text box and an
 * annotation edit dialog finish the set. The public Dispose() in each class calls Dispose(true)
 * and then suppresses finalization.
 */
namespace NativeInterop {
    internal partial class BaseStationClientHandle : System.IDisposable {
        private static unsafe void* mcFinalizedPtr;
        private unsafe bsm.BaseStationClient_t* mPtr;
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0) {
            // Exactly one release helper runs per call: the explicit Dispose() path passes true
            // and gets ReleaseManaged, and any call with false gets ReleaseUnmanaged.
            if (A_0) {
                ReleaseManaged();
            } else {
                ReleaseUnmanaged();
            }
        }
        public void Dispose() {
            Dispose(true);
            // Called after the release, so the GC skips any finalizer for an object that has
            // already been cleaned up.
            System.GC.SuppressFinalize((object)this);
        }
        /// <summary>
        /// A static constructor runs once, before the type is first used, so the shared value holds
        /// the all-bits-set pointer ((void*)-1) before any instance exists.
        /// </summary>
        static unsafe BaseStationClientHandle() {
            mcFinalizedPtr = (void*)(-1);
        }
        public unsafe BaseStationClientHandle() {
            // A new handle owns nothing until a pointer is set.
            mPtr = null;
        }
        public unsafe void Reset() {
            // Passes null to the pointer overload, which leaves the handle with no native object
            // to point at.
            Reset(null);
        }
    }
}
namespace bc {
    /// <summary>
    /// Singleton source of the GeoSettingsChanged event; its constructor passes this instance to
    /// the native observer it creates.
    /// </summary>
    internal class GeoSettingsEvents_t : NativeInterop.Singleton_t<GeoSettingsEvents_t> {
        private GeoSettingsChangedHandler_t mGeoSettingsChanged;
        private unsafe GeoSettingsEventsObserver_t* mObserver;
        public event GeoSettingsChangedHandler_t GeoSettingsChanged {
            // Synchronized locks the instance for each add or remove, so two concurrent
            // subscriptions cannot both read the old delegate and lose one update in the
            // read-combine-write.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                mGeoSettingsChanged = (GeoSettingsChangedHandler_t)System.Delegate.Combine(
                    mGeoSettingsChanged, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                mGeoSettingsChanged = (GeoSettingsChangedHandler_t)System.Delegate.Remove(
                    mGeoSettingsChanged, value);
            }
        }
        protected void raise_GeoSettingsChanged() {
            // The delegate is copied to a local first, so a remove on another thread between the
            // null check and the call cannot leave a null to invoke.
            GeoSettingsChangedHandler_t handler = mGeoSettingsChanged;
            if (handler != null) {
                handler.Invoke();
            }
        }
        /// <summary>
        /// Same body as raise_GeoSettingsChanged, but public, so code outside the class can fire
        /// the event.
        /// </summary>
        public void OnSettingsChanged() {
            GeoSettingsChangedHandler_t handler = mGeoSettingsChanged;
            if (handler != null) {
                handler.Invoke();
            }
        }
        /// <summary>
        /// Private, so code outside the class cannot create extra instances with new.
        /// </summary>
        private unsafe GeoSettingsEvents_t() {
            // Takes 8 bytes from the native allocator, and the observer is then built inside that
            // block.
            GeoSettingsEventsObserver_t* observerMemory = (GeoSettingsEventsObserver_t*)Module1.@new(8u);
            // The flag stays false only if the observer call throws; the finally then frees the
            // raw block so it does not leak, and on success the block belongs to the observer.
            bool constructed = false;
            GeoSettingsEventsObserver_t* observer;
            try {
                // If the allocation returns null, no observer is built and nothing needs freeing.
                if (observerMemory != null) {
                    observer = Module1.CreateGeoSettingsEventsObserver(observerMemory, this);
                    constructed = true;
                }
                else {
                    observer = null;
                    constructed = true;
                }
            }
            finally {
                if (!constructed) {
                    Module1.delete((void*)observerMemory);
                }
            }
            // Stored only after the try block ends normally, so the field never points at a block
            // that was freed.
            mObserver = observer;
        }
    }
}
namespace ci {
    /// <summary>
    /// Immutable holder for a speed multiplier that is set once in the constructor, with no range
    /// checks.
    /// </summary>
    internal class SpeedTag_t {
        private double mMultiplier;
        public SpeedTag_t(double aMultiplier) {
            mMultiplier = aMultiplier;
        }
        public double Multiplier {
            get {
                return mMultiplier;
            }
        }
    }
}
namespace bc {
    internal partial class AnimatorStatsToolbar_t : NativeInterop.ClickThroughToolStrip_t {
        private System.Windows.Forms.ToolStripLabel mDistanceLabel;
        private System.Windows.Forms.ToolStripLabel mDistanceValue;
        private System.Windows.Forms.ToolStripLabel mSpeedLabel;
        private System.Windows.Forms.ToolStripLabel mBearingLabel;
        private System.Windows.Forms.ToolStripLabel mTimeLabel;
        private System.Windows.Forms.ToolStripLabel mSpeedValue;
        private System.Windows.Forms.ToolStripLabel mBearingValue;
        private System.Windows.Forms.ToolStripLabel mTimeValue;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Empties only the four value labels, and keeps the caption labels and the toolbar's
        /// visibility as they are.
        /// </summary>
        private void ClearStats() {
            mBearingValue.Text = string.Empty;
            mDistanceValue.Text = string.Empty;
            mSpeedValue.Text = string.Empty;
            mTimeValue.Text = string.Empty;
        }
        private void TimeChanged(string aTime) {
            mTimeValue.Text = aTime;
        }
        /// <summary>
        /// The value labels turn off AutoSize and use fixed widths (75, or 80 for bearing), so
        /// changing text does not move the items after them. Items alternate caption then value,
        /// and the strip starts undocked and hidden.
        /// </summary>
        private void InitializeComponent() {
            mSpeedLabel = new System.Windows.Forms.ToolStripLabel();
            mBearingLabel = new System.Windows.Forms.ToolStripLabel();
            mTimeLabel = new System.Windows.Forms.ToolStripLabel();
            mDistanceLabel = new System.Windows.Forms.ToolStripLabel();
            mDistanceValue = new System.Windows.Forms.ToolStripLabel();
            mSpeedValue = new System.Windows.Forms.ToolStripLabel();
            mBearingValue = new System.Windows.Forms.ToolStripLabel();
            mTimeValue = new System.Windows.Forms.ToolStripLabel();
            this.SuspendLayout();
            mSpeedLabel.Name = "mSpeedLabel";
            mSpeedLabel.Size = new System.Drawing.Size(0, 22);
            mBearingLabel.Name = "mBearingLabel";
            mBearingLabel.Size = new System.Drawing.Size(0, 22);
            mTimeLabel.Name = "mTimeLabel";
            mTimeLabel.Size = new System.Drawing.Size(0, 22);
            mDistanceLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            mDistanceLabel.Name = "mDistanceLabel";
            mDistanceLabel.Size = new System.Drawing.Size(0, 22);
            mDistanceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            mDistanceValue.AutoSize = false;
            mDistanceValue.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            mDistanceValue.Name = "mDistanceValue";
            mDistanceValue.Size = new System.Drawing.Size(75, 25);
            mDistanceValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mDistanceValue.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            mSpeedValue.AutoSize = false;
            mSpeedValue.Name = "mSpeedValue";
            mSpeedValue.Size = new System.Drawing.Size(75, 25);
            mSpeedValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mBearingValue.AutoSize = false;
            mBearingValue.Name = "mBearingValue";
            mBearingValue.Size = new System.Drawing.Size(80, 25);
            mBearingValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mTimeValue.AutoSize = false;
            mTimeValue.Name = "mTimeValue";
            mTimeValue.Size = new System.Drawing.Size(75, 25);
            mTimeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Dock = System.Windows.Forms.DockStyle.None;
            Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                mDistanceLabel,
                mDistanceValue,
                mSpeedLabel,
                mSpeedValue,
                mBearingLabel,
                mBearingValue,
                mTimeLabel,
                mTimeValue });
            this.Size = new System.Drawing.Size(919, 25);
            this.Visible = false;
            this.ResumeLayout(false);
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(
            System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0) {
            // ReleaseManaged sits in a try, so base.Dispose(true) still runs if it throws; the
            // finalizer path calls only the base.
            if (A_0) {
                try {
                    ReleaseManaged();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                base.Dispose(false);
            }
        }
    }
    internal partial class AnnotatedRubberBand_t : NativeInterop.RubberBandIntf_t, System.IDisposable {
        /// <summary>
        /// A 2D rubber band that passes anchor and via calls to the native band implementation
        /// through the Module1 helpers.
        /// </summary>
        private System.Windows.Forms.Control mControl;
        private unsafe map.ProjectorIntf_t* mProjector;
        private unsafe map.ToolDisplayLayer_t* mLayer;
        private System.Drawing.Pen mPen;
        private bool mTrackMouseMovement;
        private bool mActive;
        private unsafe map.AnnotatedRubberBand_t* mAnnotatedRubberBandImpl;
        private unsafe RubberBandImpl_t* mRubberBandImpl;
        private System.Drawing.Point mLastMousePosition;
        public virtual unsafe void AnchorEnd(geo.Position_t* ViaPos) {
            Module1.AnchorRubberBandEnd(mRubberBandImpl, ViaPos);
        }
        public virtual unsafe void AddVia(geo.Position_t* aViaPos) {
            Module1.AddRubberBandVia(mRubberBandImpl, aViaPos);
        }
        public virtual unsafe void AddVias(geo.Polyline_t* aPolyline) {
            Module1.AddRubberBandVias(mRubberBandImpl, aPolyline);
        }
        public virtual unsafe geo.Polyline_t* ViaPoints() {
            return Module1.RubberBandViaPoints(mRubberBandImpl);
        }
        public virtual void TrackMouseMovement([System.Runtime.InteropServices.MarshalAs(
            System.Runtime.InteropServices.UnmanagedType.U1)] bool aTrackMouseMovement) {
            // Only stores the flag here; nothing in this class reads it.
            mTrackMouseMovement = aTrackMouseMovement;
        }
        /// <summary>
        /// Stores the flag in the managed field and writes the same value into the native band at a
        /// fixed byte offset, so both copies agree.
        /// </summary>
        public virtual unsafe void Active([System.Runtime.InteropServices.MarshalAs(
            System.Runtime.InteropServices.UnmanagedType.U1)] bool aActive) {
            mActive = aActive;
            *(bool*)((nint)mRubberBandImpl + 84) = aActive;
        }
        private unsafe void Invalidate() {
            Module1.InvalidateToolDisplayLayer(mLayer);
        }
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(
            System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0) {
            // A call with false does nothing here.
            if (A_0) {
                ReleaseManaged();
            }
        }
        public void Dispose() {
            Dispose(true);
            System.GC.SuppressFinalize((object)this);
        }
    }
}
namespace NativeInterop {
    internal partial class AnnotatedRubberBandHandle : System.IDisposable {
        private static unsafe void* mcFinalizedPtr;
        private unsafe ogl.AnnotatedRubberBand_t* mPtr;
        public unsafe AnnotatedRubberBandHandle() {
            mPtr = null;
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0) {
            if (A_0) {
                ReleaseManaged();
            } else {
                ReleaseUnmanaged();
            }
        }
        public void Dispose() {
            Dispose(true);
            System.GC.SuppressFinalize((object)this);
        }
        static unsafe AnnotatedRubberBandHandle() {
            mcFinalizedPtr = (void*)(-1);
        }
    }
}
namespace bc {
    internal partial class AnnotatedRubberBand3d_t : NativeInterop.RubberBandIntf_t, System.IDisposable {
        /// <summary>
        /// A 3D rubber band that reads and writes the native band's memory directly through the
        /// handle, not through helper calls.
        /// </summary>
        private MapView3d_t mMapView;
        private unsafe ogl.Map_t* mMap;
        private unsafe ogl.Scale_t* mScale;
        private int mLineWidth;
        private readonly NativeInterop.AnnotatedRubberBandHandle mRubberBand;
        private AnnotatedRubberBand3d_t mEndRubberBand;
        public virtual unsafe void AnchorEnd(geo.Position_t* A_0) {
        }
        public virtual unsafe geo.Polyline_t* ViaPoints() {
            // Returns a pointer into the native band, 32 bytes past its start, not a copy, so
            // appending through it changes the band itself.
            return (geo.Polyline_t*)((nint)mRubberBand.op_MemberSelection() + 32);
        }
        /// <summary>
        /// Vias are appended to the native band's via line, the one ViaPoints returns.
        /// </summary>
        public virtual unsafe void AddVia(geo.Position_t* aViaPos) {
            Module1.AppendPolylinePosition(ViaPoints(), aViaPos);
        }
        public virtual unsafe void AddVias(geo.Polyline_t* aPolyline) {
            // Appends every position of aPolyline, in order, to the same via line that AddVia
            // extends.
            Module1.AppendPolyline(ViaPoints(), aPolyline);
        }
        /// <summary>
        /// Like anchoring, mouse tracking is a no-op for the 3D band.
        /// </summary>
        public virtual void TrackMouseMovement([System.Runtime.InteropServices.MarshalAs(
            System.Runtime.InteropServices.UnmanagedType.U1)] bool aTrackMouseMovement) {
        }
        public virtual unsafe void Active([System.Runtime.InteropServices.MarshalAs(
            System.Runtime.InteropServices.UnmanagedType.U1)] bool aActive) {
            *(bool*)((nint)mRubberBand.op_MemberSelection() + 20) = aActive;
            // When an end band is linked, it gets the same flag, so both bands switch together;
            // with no end band, only this one changes.
            AnnotatedRubberBand3d_t endRubberBand = mEndRubberBand;
            if (endRubberBand != null) {
                *(bool*)((nint)endRubberBand.mRubberBand.op_MemberSelection() + 20) = aActive;
            }
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(
            System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0) {
            // The handle is disposed in the finally, so the native band is released even if
            // ReleaseManaged throws; a call with false does nothing.
            if (A_0) {
                try {
                    ReleaseManaged();
                }
                finally {
                    ((System.IDisposable)mRubberBand).Dispose();
                }
            }
        }
        public void Dispose() {
            Dispose(true);
            System.GC.SuppressFinalize((object)this);
        }
    }
}
namespace NativeInterop {
    /// <summary>
    /// A text box in which Enter moves focus to the next control, as Tab does, and does not act as
    /// a dialog key.
    /// </summary>
    internal class PropertiesTextBox_t : System.Windows.Forms.TextBox {
        public PropertiesTextBox_t() {
        }
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        protected override bool IsInputKey(System.Windows.Forms.Keys aKey) {
            // Treating Return as an input key sends it to OnKeyDown, so it is not handled first as
            // a dialog key such as the form's accept button.
            if (aKey == System.Windows.Forms.Keys.Return) {
                return true;
            }
            return base.IsInputKey(aKey);
        }
        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs aArgs) {
            if (aArgs.KeyCode == System.Windows.Forms.Keys.Return) {
                // Suppressing the key press stops the text box from taking the Enter character or
                // beeping.
                aArgs.SuppressKeyPress = true;
                // The control has no top-level control until it is placed in a form, and in that
                // case the focus move is skipped; the arguments move forward over tab stops and
                // nested controls and wrap round after the last one.
                if (this.TopLevelControl != null) {
                    this.TopLevelControl.SelectNextControl((System.Windows.Forms.Control)this, true, true, true, true);
                }
            }
            base.OnKeyDown(aArgs);
        }
    }
}
namespace bc {
    internal partial class AnnotationEditDialog_t : BaseAppForm_t {
        /// <summary>
        /// Name used when the dialog closes with OK and the name box is empty.
        /// </summary>
        private string mDefaultName;
        private string mName;
        private System.Windows.Forms.Binding mNameBinding;
        private PositionTag_t mPositionTag;
        private System.Windows.Forms.Binding mPositionBinding;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox mAnnotationIcon;
        private System.Windows.Forms.Label mAnnotationLabel;
        private System.Windows.Forms.TextBox mAnnotationTextBox;
        private System.Windows.Forms.Label mNameLabel;
        private NativeInterop.PropertiesTextBox_t mNameTextbox;
        private System.Windows.Forms.Label mPositionLabel;
        private NativeInterop.PropertiesTextBox_t mPositionTextBox;
        private System.Windows.Forms.Button mSaveButton;
        private System.Windows.Forms.Button mCancelButton;
        /// <summary>
        /// Holds the name chosen in OnFormClosing, which changes only when the dialog closes with
        /// OK.
        /// </summary>
        public string AnnotationName {
            get {
                return mName;
            }
            set {
            }
        }
        public string Description {
            // Read live from the text box, so it stays valid after closing as long as the control
            // has not been disposed.
            get {
                return mAnnotationTextBox.Text;
            }
        }
        public PositionTag_t Position {
            get {
                return mPositionTag;
            }
            set {
                mPositionTag = value;
            }
        }
        protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e) {
            // Any result other than OK, such as Cancel or the close box, clears the converters'
            // error state for both boxes and leaves mName as it was.
            if (DialogResult != System.Windows.Forms.DialogResult.OK) {
                NativeInterop.Singleton_t<UserDataNamingConverter_t>.Instance.ResetErrorValue((System.Windows.Forms.Control)mNameTextbox);
                NativeInterop.Singleton_t<DataBindingConverter_t>.Instance.ResetErrorValue((System.Windows.Forms.Control)mPositionTextBox);
            }
            else if (!string.IsNullOrEmpty(((System.Windows.Forms.TextBox)mNameTextbox).Text)) {
                mName = ((System.Windows.Forms.TextBox)mNameTextbox).Text;
            }
            else {
                // For example, OK with an empty name box sets mName to mDefaultName.
                mName = mDefaultName;
            }
            base.OnFormClosing(e);
        }
        /// <summary>
        /// Cancel and the button panel turn off CausesValidation, so leaving an invalid box by
        /// clicking Cancel does not trigger validation. Save carries DialogResult.OK, which sets
        /// the dialog's result that OnFormClosing checks. The icon spans four rows of column 0.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(
                typeof(AnnotationEditDialog_t));
            mSaveButton = new System.Windows.Forms.Button();
            mCancelButton = new System.Windows.Forms.Button();
            mAnnotationLabel = new System.Windows.Forms.Label();
            mAnnotationTextBox = new System.Windows.Forms.TextBox();
            mNameLabel = new System.Windows.Forms.Label();
            mNameTextbox = new NativeInterop.PropertiesTextBox_t();
            mPositionLabel = new System.Windows.Forms.Label();
            mPositionTextBox = new NativeInterop.PropertiesTextBox_t();
            mAnnotationIcon = new System.Windows.Forms.PictureBox();
            System.Windows.Forms.TableLayoutPanel theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel theButtonsLayout = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.TableLayoutPanel theInnerLayout = new System.Windows.Forms.TableLayoutPanel();
            theMainLayout.SuspendLayout();
            theButtonsLayout.SuspendLayout();
            theInnerLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)mAnnotationIcon).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.BackColor = System.Drawing.SystemColors.Window;
            theMainLayout.Controls.Add(theButtonsLayout, 0, 1);
            theMainLayout.Controls.Add(theInnerLayout, 0, 0);
            theMainLayout.Name = "theMainLayout";
            resources.ApplyResources(theButtonsLayout, "theButtonsLayout");
            theButtonsLayout.BackColor = System.Drawing.SystemColors.Control;
            theButtonsLayout.CausesValidation = false;
            theButtonsLayout.Controls.Add(mSaveButton, 1, 0);
            theButtonsLayout.Controls.Add(mCancelButton, 2, 0);
            theButtonsLayout.Name = "theButtonsLayout";
            resources.ApplyResources(mSaveButton, "mSaveButton");
            mSaveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            mSaveButton.Name = "mSaveButton";
            mSaveButton.UseVisualStyleBackColor = true;
            resources.ApplyResources(mCancelButton, "mCancelButton");
            mCancelButton.CausesValidation = false;
            mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            mCancelButton.Name = "mCancelButton";
            mCancelButton.UseVisualStyleBackColor = true;
            resources.ApplyResources(theInnerLayout, "theInnerLayout");
            theInnerLayout.Controls.Add(mAnnotationLabel, 1, 0);
            theInnerLayout.Controls.Add(mAnnotationTextBox, 1, 1);
            theInnerLayout.Controls.Add(mNameLabel, 1, 2);
            theInnerLayout.Controls.Add(mNameTextbox, 1, 3);
            theInnerLayout.Controls.Add(mPositionLabel, 1, 4);
            theInnerLayout.Controls.Add(mPositionTextBox, 1, 5);
            theInnerLayout.Controls.Add(mAnnotationIcon, 0, 0);
            theInnerLayout.Name = "theInnerLayout";
            resources.ApplyResources(mAnnotationLabel, "mAnnotationLabel");
            mAnnotationLabel.Name = "mAnnotationLabel";
            resources.ApplyResources(mAnnotationTextBox, "mAnnotationTextBox");
            mAnnotationTextBox.Name = "mAnnotationTextBox";
            mAnnotationTextBox.TextChanged += new System.EventHandler(HandleAnnotationTextBoxTextChanged);
            resources.ApplyResources(mNameLabel, "mNameLabel");
            mNameLabel.Name = "mNameLabel";
            resources.ApplyResources(mNameTextbox, "mNameTextbox");
            mNameTextbox.Name = "mNameTextbox";
            resources.ApplyResources(mPositionLabel, "mPositionLabel");
            mPositionLabel.Name = "mPositionLabel";
            resources.ApplyResources(mPositionTextBox, "mPositionTextBox");
            mPositionTextBox.Name = "mPositionTextBox";
            resources.ApplyResources(mAnnotationIcon, "mAnnotationIcon");
            mAnnotationIcon.Name = "mAnnotationIcon";
            theInnerLayout.SetRowSpan(mAnnotationIcon, 4);
            mAnnotationIcon.TabStop = false;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(theMainLayout);
            this.Name = "AnnotationEditDialog_t";
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            theButtonsLayout.ResumeLayout(false);
            theButtonsLayout.PerformLayout();
            theInnerLayout.ResumeLayout(false);
            theInnerLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)mAnnotationIcon).EndInit();
            this.ResumeLayout(false);
        }
        private void HandleAnnotationTextBoxTextChanged(object sender, System.EventArgs e) {
            // Save can be clicked only while the description has text: typing "a" enables it, and
            // clearing the box disables it again.
            mSaveButton.Enabled = !string.IsNullOrEmpty(mAnnotationTextBox.Text);
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0) {
            if (A_0) {
                // Same pattern as the toolbar: the base dispose runs in the finally even if
                // ReleaseManaged throws.
                try {
                    ReleaseManaged();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                base.Dispose(false);
            }
        }
    }
}
