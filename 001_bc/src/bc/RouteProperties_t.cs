/*
 * A user control showing a route's name, length and time, together with a PositionTag_t at the
 * centre of the route's bounding box that holders follow through PositionChanged. The constructor
 * builds the layout and binds the labels to the route. It makes the name read-only when the user
 * data editor refuses changes, stores the first position without raising the event, and subscribes
 * to units, active-route and map display events. Those handlers refresh the length text or
 * recompute the position. Dispose(true) unsubscribes through bacb before the base disposal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
	internal partial class RouteProperties_t : UserControl, PositionableIntf_t
	{
        /// <summary>
        /// Backing delegate for PositionChanged; add and remove are synchronized on this instance.
        /// </summary>
        private EventHandler mPositionChangedHandlers;
        private RouteTag_t mRoute;
		private PositionTag_t mPosition;
		private Container mComponents;
		private Label mLength;
		private Label mTime;
		private PictureBox mRoutePicture;
		private NativeInterop.ResizableTextBox_t mName;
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
        public unsafe RouteProperties_t(RouteTag_t aRteTag)
        {
            // Stored before InitializeComponent and Display, since Display binds the labels to
            // this route.
            this.mRoute = aRteTag;
            bool theConstructed = false;
            try
            {
                this.InitializeComponent();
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
                // while the control is still being built.
                this.mPosition = thePosition;
                var theUnitsEvents = NativeInterop.Singleton_t<UnitsEvents_t>.Instance;
                // Each of these five subscriptions is removed again by bacb when the control is
                // disposed with aDisposing true.
                theUnitsEvents.UnitsUpdated += new UnitsUpdatedHandler_t(this.HandleUnitsUpdated);
                var theRouteEvents = Module1.GetActiveData().Events();
                theRouteEvents.ActiveRouteUpdated += new ActiveDataEventHandler_t(this.HandleActiveRouteDataUpdated);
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
        public RouteTag_t Route
        {
            get
            {
                RouteTag_t theRoute = this.mRoute;
                return theRoute;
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
        /// Puts the picture in column 0 across two rows, the name across columns 1 and 2 of row 0,
        /// and the length and time in row 1. The name box may grow to 175 wide and is at least
        /// 50×22.
        /// </summary>
        private void InitializeComponent()
        {
            TableLayoutPanel theMainLayout;
            ComponentResourceManager theResources = null;
            theMainLayout = null;
            theResources = new ComponentResourceManager(typeof(RouteProperties_t));
            this.mRoutePicture = new PictureBox();
            this.mName = new NativeInterop.ResizableTextBox_t();
            this.mLength = new Label();
            this.mTime = new Label();
            theMainLayout = new TableLayoutPanel();
            theMainLayout.SuspendLayout();
            ((ISupportInitialize) this.mRoutePicture).BeginInit();
            this.SuspendLayout();
            theResources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(this.mRoutePicture, 0, 0);
            theMainLayout.Controls.Add(this.mName, 1, 0);
            theMainLayout.Controls.Add(this.mLength, 1, 1);
            theMainLayout.Controls.Add(this.mTime, 2, 1);
            theMainLayout.Name = "theMainLayout";
            theResources.ApplyResources(this.mRoutePicture, "mRoutePicture");
            this.mRoutePicture.Name = "mRoutePicture";
            theMainLayout.SetRowSpan(this.mRoutePicture, 2);
            this.mRoutePicture.TabStop = false;
            Color theBackColor = SystemColors.Window;
            this.mName.BackColor = theBackColor;
            this.mName.BorderStyle = BorderStyle.None;
            theMainLayout.SetColumnSpan(this.mName, 2);
            theResources.ApplyResources(this.mName, "mName");
            Size theMaximumSize = new Size(175, 0);
            this.mName.MaximumSize = theMaximumSize;
            Size theMinimumSize = new Size(50, 22);
            this.mName.MinimumSize = theMinimumSize;
            this.mName.Name = "mName";
            theResources.ApplyResources(this.mLength, "mLength");
            this.mLength.Name = "mLength";
            theResources.ApplyResources(this.mTime, "mTime");
            this.mTime.Name = "mTime";
            theResources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(theMainLayout);
            this.Name = "RouteProperties_t";
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            ((ISupportInitialize) this.mRoutePicture).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		private void Display()
		{
            Binding theLengthBinding;
            Binding theNameBinding;
            Binding theTimeBinding = null;
            theNameBinding = null;
            theLengthBinding = null;
            TimeSpan theTime = this.mRoute.Time;
            // A zero or negative time hides the time label, although the label is still bound
            // below.
            bool theHasTime = theTime > TimeSpan.Zero;
            this.mTime.Visible = theHasTime;
            theTimeBinding = new Binding("Text", this.mRoute, "Time", true, DataSourceUpdateMode.OnPropertyChanged);
            theTimeBinding.Format += new ConvertEventHandler(NativeInterop.Singleton_t<DataBindingConverter_t>.Instance.HandleTimeSpanFormat);
            this.mTime.DataBindings.Add(theTimeBinding);
            // Name edits reach the route only on validation, after HandleRteNameParse converts the
            // typed text. Time and Length update on each property change and are formatted by the
            // shared converters.
            theNameBinding = new Binding("Text", this.mRoute, "Name", true, DataSourceUpdateMode.OnValidation);
            theNameBinding.Parse += new ConvertEventHandler(NativeInterop.Singleton_t<UserDataNamingConverter_t>.Instance.HandleRteNameParse);
            this.mName.DataBindings.Add(theNameBinding);
            Module1.GetDelayedBinding().Register(this.mName);
            theLengthBinding = new Binding("Text", this.mRoute, "Length", true, DataSourceUpdateMode.OnPropertyChanged);
            theLengthBinding.Format += new ConvertEventHandler(NativeInterop.Singleton_t<DataBindingConverter_t>.Instance.HandleDistanceFormat);
            this.mLength.DataBindings.Add(theLengthBinding);
            this.mRoutePicture.BackgroundImage = null;
        }
        private void OnPositionChanged(EventArgs aArgs)
        {
            raise_PositionChanged(this, aArgs);
        }
        private void HandleActiveRouteDataUpdated()
        {
            // Clears the position first so the new one is always stored and PositionChanged is
            // raised.
            this.mPosition = null;
            PositionTag_t thePosition = this.CalculateBalloonPosition();
            Position = thePosition;
        }
        private void HandleUnitsUpdated()
        {
            // Only the length label is refreshed when the units change.
            Module1.RefreshLabelText(this.mLength);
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
            return new PositionTag_t(Module1.GetBoxCenter(this.mRoute.BoundingBox));
        }

        /// <summary>
        /// Lets go of the units, active data and map events the constructor subscribed to.
        /// </summary>
        private unsafe void bacb()
        {
            NativeInterop.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= new UnitsUpdatedHandler_t(this.HandleUnitsUpdated);
            Module1.GetActiveData().Events().ActiveRouteUpdated -= new ActiveDataEventHandler_t(this.HandleActiveRouteDataUpdated);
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
                    bacb();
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
