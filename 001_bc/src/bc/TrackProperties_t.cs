/*
 * A user control showing a track's name, length, area, elapsed time and average speed beside a
 * track image, together with a PositionTag_t at the centre of the track's bounding box that
 * holders follow through PositionChanged. The constructor builds the layout, loads the image,
 * binds the labels and makes the name read-only when the user data editor refuses changes. It
 * stores the first position without raising the event and subscribes to units, active-track and
 * map display events. Those handlers refresh the unit-dependent labels or recompute the position.
 * Dispose(true) unsubscribes through baep before the base disposal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
	internal partial class TrackProperties_t : UserControl, PositionableIntf_t
	{
        /// <summary>
        /// Backing delegate for PositionChanged; add and remove are synchronized on this instance.
        /// </summary>
        private EventHandler mPositionChangedHandlers;
        private TrackTag_t mTrack;
		private PositionTag_t mPosition;
		private Container mComponents;
		private Label mArea;
		private Label mLength;
		private Label mSpeed;
		private Label mTime;
		private PictureBox mTrackPicture;
		private NativeInterop.ResizableTextBox_t mName;
		private TableLayoutPanel mMainLayout;
        public virtual event EventHandler PositionChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.mPositionChangedHandlers = (EventHandler) Delegate.Combine(this.mPositionChangedHandlers, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.mPositionChangedHandlers = (EventHandler) Delegate.Remove(this.mPositionChangedHandlers, value);
            }
        }
        [SpecialName]
        protected virtual void raise_PositionChanged(object value0, EventArgs value1)
        {
            // Reads the field once into a local, so a handler removed on another thread between
            // the null check and the call cannot leave a null delegate to invoke.
            EventHandler theCopy = null;
            theCopy = this.mPositionChangedHandlers;
            if (theCopy != null)
            {
                theCopy(value0, value1);
            }
        }
        public unsafe TrackProperties_t(TrackTag_t aTrkTag)
        {
            // Set first because Display reads ElapsedTime and binds every label to this track.
            this.mTrack = aTrkTag;
            bool theConstructed = false;
            try
            {
                this.InitializeComponent();
                var theImageList = Module1.GetNamedImageList();
                string theImageKey = "Track_30";
                // The picture comes from the shared named image list under the key "Track_30",
                // after InitializeComponent has created mTrackPicture.
                Image theImage = theImageList.Image(theImageKey);
                this.mTrackPicture.Image = theImage;
                this.Display();
                Module1.ahnj(this.mName);
                sbyte theReadOnly;
                bool theCanModify = Module1.GetUserDataEditor().CanModifyData();
                // The name box is read-only whenever the user data editor reports that data cannot
                // be modified.
                if (!theCanModify)
                {
                    theReadOnly = 1;
                }
                else
                {
                    theReadOnly = 0;
                }
                this.mName.ReadOnly = theReadOnly != 0;
                PositionTag_t thePosition = this.CalculateBalloonPosition();
                // Written to the field and not through Position, so no PositionChanged is raised
                // during construction.
                this.mPosition = thePosition;
                var theUnitsEvents = NativeInterop.Singleton_t<UnitsEvents_t>.Instance;
                // Each of these five subscriptions is removed again by baep when the control is
                // disposed with aDisposing true.
                theUnitsEvents.UnitsUpdated += new UnitsUpdatedHandler_t(this.HandleUnitsUpdated);
                var theTrackEvents = Module1.GetActiveData().Events();
                theTrackEvents.ActiveTrackUpdated += new ActiveDataEventHandler_t(this.HandleActiveTrackUpdated);
                var theScreenSizeEvents = Module1.GetMapDisplayCollection().Events();
                theScreenSizeEvents.ScreenSizeChanged += new ScreenSizeHandler_t(this.HandleScreenSizeChanged);
                var theAspectEvents = Module1.GetMapDisplayCollection().Events();
                theAspectEvents.UpdateAspect += new UpdateAspectHandler_t(this.HandleUpdateAspect);
                var theDrawingEvents = Module1.GetMapDisplayCollection().Events();
                theDrawingEvents.MapFinishedDrawing += new MapDrawingStateHandler_t(this.HandleMapFinishedDrawing);
                theConstructed = true;
            }
            finally
            {
                // Any throw above leaves theConstructed false: the control is disposed through the
                // base class and the exception goes on to the caller.
                if (!theConstructed)
                {
                    base.Dispose(true);
                }
            }
        }
        public TrackTag_t Track
        {
            get
            {
                TrackTag_t theTrack = this.mTrack;
                return theTrack;
            }
        }
        public virtual PositionTag_t Position
        {
            get
            {
                PositionTag_t thePosition = this.mPosition;
                return thePosition;
            }
            set
            {
                // Stores the value and raises PositionChanged when Module1.PositionsEqual finds
                // the stored position equal to null, or when PositionsDiffer finds the new one
                // different; otherwise the call changes nothing.
                if (Module1.PositionsEqual(this.mPosition, null) || Module1.PositionsDiffer(value, this.mPosition))
                {
                    this.mPosition = value;
                    this.OnPositionChanged(EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Puts the picture in column 0 across three rows, the name across columns 1 and 2 of row
        /// 0, the length and area in row 1, and the time and speed in row 2. The name box may grow
        /// to 175 wide and is at least 50×22.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager theResources = null;
            theResources = new ComponentResourceManager(typeof(TrackProperties_t));
            this.mMainLayout = new TableLayoutPanel();
            this.mTrackPicture = new PictureBox();
            this.mName = new NativeInterop.ResizableTextBox_t();
            this.mLength = new Label();
            this.mArea = new Label();
            this.mTime = new Label();
            this.mSpeed = new Label();
            this.mMainLayout.SuspendLayout();
            ((ISupportInitialize) this.mTrackPicture).BeginInit();
            this.SuspendLayout();
            theResources.ApplyResources(this.mMainLayout, "mMainLayout");
            this.mMainLayout.Controls.Add(this.mTrackPicture, 0, 0);
            this.mMainLayout.Controls.Add(this.mName, 1, 0);
            this.mMainLayout.Controls.Add(this.mLength, 1, 1);
            this.mMainLayout.Controls.Add(this.mArea, 2, 1);
            this.mMainLayout.Controls.Add(this.mTime, 1, 2);
            this.mMainLayout.Controls.Add(this.mSpeed, 2, 2);
            this.mMainLayout.Name = "mMainLayout";
            theResources.ApplyResources(this.mTrackPicture, "mTrackPicture");
            this.mTrackPicture.Name = "mTrackPicture";
            this.mMainLayout.SetRowSpan(this.mTrackPicture, 3);
            this.mTrackPicture.TabStop = false;
            Color theBackColor = SystemColors.Window;
            this.mName.BackColor = theBackColor;
            this.mName.BorderStyle = BorderStyle.None;
            this.mMainLayout.SetColumnSpan(this.mName, 2);
            theResources.ApplyResources(this.mName, "mName");
            Size theMaximumSize = new Size(175, 0);
            this.mName.MaximumSize = theMaximumSize;
            Size theMinimumSize = new Size(50, 22);
            this.mName.MinimumSize = theMinimumSize;
            this.mName.Name = "mName";
            theResources.ApplyResources(this.mLength, "mLength");
            this.mLength.Name = "mLength";
            theResources.ApplyResources(this.mArea, "mArea");
            this.mArea.Name = "mArea";
            theResources.ApplyResources(this.mTime, "mTime");
            this.mTime.Name = "mTime";
            theResources.ApplyResources(this.mSpeed, "mSpeed");
            this.mSpeed.Name = "mSpeed";
            theResources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mMainLayout);
            this.Name = "TrackProperties_t";
            this.mMainLayout.ResumeLayout(false);
            this.mMainLayout.PerformLayout();
            ((ISupportInitialize) this.mTrackPicture).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		private void Display()
		{
            Binding theSpeedBinding;
            Binding theLengthBinding;
            Binding theAreaBinding;
            Binding theNameBinding;
            Binding theTimeBinding = null;
            theNameBinding = null;
            theAreaBinding = null;
            theLengthBinding = null;
            theSpeedBinding = null;
            TimeSpan theElapsedTime = this.mTrack.ElapsedTime;
            // With no elapsed time, the time and speed labels are taken out of the layout rather
            // than hidden, yet both still get bindings below. For example, an ElapsedTime of zero
            // leaves only the picture, name, length and area shown.
            bool theHasNoTime = theElapsedTime <= TimeSpan.Zero;
            if (theHasNoTime)
            {
                this.mMainLayout.Controls.Remove(this.mTime);
                this.mMainLayout.Controls.Remove(this.mSpeed);
            }
            theTimeBinding = new Binding("Text", this.mTrack, "ElapsedTime", true, DataSourceUpdateMode.OnPropertyChanged);
            theTimeBinding.Format += new ConvertEventHandler(NativeInterop.Singleton_t<DataBindingConverter_t>.Instance.HandleTimeSpanFormat);
            this.mTime.DataBindings.Add(theTimeBinding);
            // Name edits reach the track only on validation, after HandleTrkNameParse converts the
            // typed text. Every other label updates on each property change through its own
            // formatter.
            theNameBinding = new Binding("Text", this.mTrack, "Name", true, DataSourceUpdateMode.OnValidation);
            theNameBinding.Parse += new ConvertEventHandler(NativeInterop.Singleton_t<UserDataNamingConverter_t>.Instance.HandleTrkNameParse);
            this.mName.DataBindings.Add(theNameBinding);
            Module1.GetDelayedBinding().Register(this.mName);
            theLengthBinding = new Binding("Text", this.mTrack, "Length", true, DataSourceUpdateMode.OnPropertyChanged);
            theLengthBinding.Format += new ConvertEventHandler(NativeInterop.Singleton_t<DataBindingConverter_t>.Instance.HandleDistanceFormat);
            this.mLength.DataBindings.Add(theLengthBinding);
            theAreaBinding = new Binding("Text", this.mTrack, "Area", true, DataSourceUpdateMode.OnPropertyChanged);
            theAreaBinding.Format += new ConvertEventHandler(NativeInterop.Singleton_t<DataBindingConverter_t>.Instance.HandleAreaFormat);
            this.mArea.DataBindings.Add(theAreaBinding);
            theSpeedBinding = new Binding("Text", this.mTrack, "AvgSpeed", true, DataSourceUpdateMode.OnPropertyChanged);
            theSpeedBinding.Format += new ConvertEventHandler(NativeInterop.Singleton_t<DataBindingConverter_t>.Instance.HandleSpeedFormat);
            this.mSpeed.DataBindings.Add(theSpeedBinding);
        }
        private void OnPositionChanged(EventArgs aArgs)
        {
            raise_PositionChanged(this, aArgs);
        }
        private void HandleActiveTrackUpdated()
        {
            // Clears and recomputes the position, raising PositionChanged.
            this.mPosition = null;
            PositionTag_t thePosition = this.CalculateBalloonPosition();
            Position = thePosition;
        }
        private void HandleUnitsUpdated()
        {
            // Length, speed and area are refreshed when the units change; the time and name are
            // left as they are.
            Module1.RefreshLabelText(this.mLength);
            Module1.RefreshLabelText(this.mSpeed);
            Module1.RefreshLabelText(this.mArea);
        }
        private unsafe void HandleUpdateAspect(map.Aspect_t* aAspect)
        {
            // Aspect, screen-size and map-drawn events all recompute the centre; the setter raises
            // PositionChanged only under its equality rule.
            PositionTag_t thePosition = this.CalculateBalloonPosition();
            Position = thePosition;
        }
        private void HandleScreenSizeChanged()
        {
            PositionTag_t thePosition = this.CalculateBalloonPosition();
            Position = thePosition;
        }
        private void HandleMapFinishedDrawing()
        {
            PositionTag_t thePosition = this.CalculateBalloonPosition();
            Position = thePosition;
        }
        /// <summary>
        /// The balloon stands at the centre of the bounding box of the data it shows.
        /// </summary>
        protected virtual unsafe PositionTag_t CalculateBalloonPosition()
        {
            return new PositionTag_t(Module1.GetBoxCenter(this.mTrack.BoundingBox));
        }

        /// <summary>
        /// Lets go of the units, active data and map events the constructor subscribed to.
        /// </summary>
        private unsafe void baep()
        {
            NativeInterop.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= new UnitsUpdatedHandler_t(this.HandleUnitsUpdated);
            Module1.GetActiveData().Events().ActiveTrackUpdated -= new ActiveDataEventHandler_t(this.HandleActiveTrackUpdated);
            Module1.GetMapDisplayCollection().Events().ScreenSizeChanged -= new ScreenSizeHandler_t(this.HandleScreenSizeChanged);
            Module1.GetMapDisplayCollection().Events().UpdateAspect -= new UpdateAspectHandler_t(this.HandleUpdateAspect);
            Module1.GetMapDisplayCollection().Events().MapFinishedDrawing -= new MapDrawingStateHandler_t(this.HandleMapFinishedDrawing);
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
        {
            if (aDisposing)
            {
                // Unsubscribing sits in a try block so the base disposal runs even if removing a
                // handler throws; the finalizer path skips unsubscribing.
                try
                {
                    baep();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
	}
}
