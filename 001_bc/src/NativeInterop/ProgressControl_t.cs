/*
 * Models progress-bar state: a Value clamped between Minimum and Maximum, a DisplayValue that a
 * Windows Forms timer steps toward Value by 5 per tick, and a highlight band that sweeps over the
 * shown part. The first change of Enabled while not started creates three timers, marks the
 * control started and posts ProgressStarted. The Minimum, Maximum, Value and Finish setters do
 * nothing while Enabled is false, so Enabled must be set true first. Finishing snaps the display
 * to Maximum and starts a 2000 ms hide timer. Its tick disposes the timers in Cleanup and raises
 * ProgressFinished. The Fire...Async methods post events with BeginInvoke to the topmost owner of
 * the first open form, while Finish, ShowMessage, timer ticks and HideProgress raise theirs
 * directly on the calling thread.
 */
using System;
using System.Windows.Forms;


namespace NativeInterop
{
    public partial class ProgressControl_t : ProgressInfoIntf_t, IDisposable
    {
        private ProgressMessageHandler_t mDialogMessageChangedHandler;

        private ProgressMessageHandler_t mStatusMessageChangedHandler;

        private EventHandler mProgressStartedHandler;

        private EventHandler mProgressFinishedHandler;

        private EventHandler mValueChangedHandler;

        /// <summary>
        /// The static constructor sets this to 25. IncreaseHighlightValue uses the same width and
        /// step, 25 and 8, as literals.
        /// </summary>
        public static int scHighlightWidth;

        public static int scHighlightSpeed;

        /// <summary>
        /// All three timers are null until the first change of Enabled creates them, and they are
        /// null again after Cleanup. Enabled being true implies they exist, because Cleanup clears
        /// mEnabled together with mIsStarted.
        /// </summary>
        private Timer mHideTimer;

        private Timer mProgressTimer;

        private Timer mHighlightDelayTimer;

        private int mMin;

        private int mMax;

        private int mValue;

        /// <summary>
        /// The value currently shown, which trails mValue and is moved 5 per progress tick.
        /// </summary>
        private int mDisplayValue;

        /// <summary>
        /// Leading edge of the highlight band. It advances 8 per tick and wraps to Minimum once it
        /// runs 25 past mDisplayValue.
        /// </summary>
        private int mHighlightProgressValue;

        private bool mAutoProgress;

        private bool mIsStarted;

        private bool mIsFinished;

        private bool mHasError;

        private bool mEnabled;

        private bool mIsShowingMessage;

        private string mDialogMessage;

        private string mStatusMessage;

        /// <summary>
        /// The control whose UI thread receives posted events; FindInvokeTarget finds it on first
        /// use.
        /// </summary>
        private Control mInvokeTarget;

        /// <summary>
        /// The Synchronized accessors lock on this instance, so concurrent add and remove calls
        /// cannot lose a handler when the delegate chain is rebuilt.
        /// </summary>
        public event ProgressMessageHandler_t DialogMessageChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
            add
            {
                mDialogMessageChangedHandler =
                    (ProgressMessageHandler_t)System.Delegate.Combine(
                        (Delegate)mDialogMessageChangedHandler,
                        (Delegate)value
                    );
            }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
            remove
            {
                mDialogMessageChangedHandler =
                    (ProgressMessageHandler_t)System.Delegate.Remove(
                        (Delegate)mDialogMessageChangedHandler,
                        (Delegate)value
                    );
            }
        }

        /// <summary>
        /// Unlike OnDialogMessageChanged, this takes the sender and error flag from the caller
        /// instead of using this and mHasError.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        protected void raise_DialogMessageChanged(
            ProgressControl_t value0,
            string value1,
            [System.Runtime.InteropServices.MarshalAs(
                System.Runtime.InteropServices.UnmanagedType.U1
            )] bool value2
        )
        {
            // Copying to a local means a concurrent remove cannot null the field between the check
            // and the call.
            ProgressMessageHandler_t a = mDialogMessageChangedHandler;
            if (a != null)
            {
                a(value0, value1, value2);
            }
        }

        public event ProgressMessageHandler_t StatusMessageChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
            add
            {
                mStatusMessageChangedHandler =
                    (ProgressMessageHandler_t)System.Delegate.Combine(
                        (Delegate)mStatusMessageChangedHandler,
                        (Delegate)value
                    );
            }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
            remove
            {
                mStatusMessageChangedHandler =
                    (ProgressMessageHandler_t)System.Delegate.Remove(
                        (Delegate)mStatusMessageChangedHandler,
                        (Delegate)value
                    );
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected void raise_StatusMessageChanged(
            ProgressControl_t value0,
            string value1,
            [System.Runtime.InteropServices.MarshalAs(
                System.Runtime.InteropServices.UnmanagedType.U1
            )] bool value2
        )
        {
            ProgressMessageHandler_t a = mStatusMessageChangedHandler;
            if (a != null)
            {
                a(value0, value1, value2);
            }
        }

        public virtual event EventHandler ProgressStarted
        {
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
            add
            {
                mProgressStartedHandler =
                    (EventHandler)System.Delegate.Combine(
                        (Delegate)mProgressStartedHandler,
                        (Delegate)value
                    );
            }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
            remove
            {
                mProgressStartedHandler =
                    (EventHandler)System.Delegate.Remove(
                        (Delegate)mProgressStartedHandler,
                        (Delegate)value
                    );
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected virtual void raise_ProgressStarted(object value0, EventArgs value1)
        {
            EventHandler a = mProgressStartedHandler;
            if (a != null)
            {
                a(value0, value1);
            }
        }

        public virtual event EventHandler ProgressFinished
        {
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
            add
            {
                mProgressFinishedHandler =
                    (EventHandler)System.Delegate.Combine(
                        (Delegate)mProgressFinishedHandler,
                        (Delegate)value
                    );
            }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
            remove
            {
                mProgressFinishedHandler =
                    (EventHandler)System.Delegate.Remove(
                        (Delegate)mProgressFinishedHandler,
                        (Delegate)value
                    );
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected virtual void raise_ProgressFinished(object value0, EventArgs value1)
        {
            EventHandler a = mProgressFinishedHandler;
            if (a != null)
            {
                a(value0, value1);
            }
        }

        public virtual event EventHandler ValueChanged
        {
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
            add
            {
                mValueChangedHandler =
                    (EventHandler)System.Delegate.Combine(
                        (Delegate)mValueChangedHandler,
                        (Delegate)value
                    );
            }

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized
            )]
            remove
            {
                mValueChangedHandler =
                    (EventHandler)System.Delegate.Remove(
                        (Delegate)mValueChangedHandler,
                        (Delegate)value
                    );
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected virtual void raise_ValueChanged(object value0, EventArgs value1)
        {
            EventHandler a = mValueChangedHandler;
            if (a != null)
            {
                a(value0, value1);
            }
        }

        public ProgressControl_t()
        {
            mHideTimer = null;
            mProgressTimer = null;
            mHighlightDelayTimer = null;
            mInvokeTarget = null;
            // On a new instance mIsStarted is false, so this constructor reduces to Clear.
            if (mIsStarted)
            {
                Abort();
            }
            Clear();
        }

        private void HideIfStarted()
        {
            if (mIsStarted)
            {
                HideProgress();
            }
        }

        public bool AutoProgress
        {
            [return: System.Runtime.InteropServices.MarshalAs(
                System.Runtime.InteropServices.UnmanagedType.U1
            )]
            get
            {
                return mAutoProgress;
            }

            [param: System.Runtime.InteropServices.MarshalAs(
                System.Runtime.InteropServices.UnmanagedType.U1
            )]
            set
            {
                if (mAutoProgress != value)
                {
                    // Changes are applied only on a real transition, so setting true twice does
                    // not restart the animation.
                    mAutoProgress = value;
                    if (value)
                    {
                        // Restarting the display at 0 and aiming Value at Maximum makes the timer
                        // sweep the whole bar. When the display catches up, the progress tick sets
                        // Finish. If Enabled is false, the Value assignment is ignored.
                        mDisplayValue = 0;
                        Value = Maximum;
                    }
                }
            }
        }

        public virtual int Minimum
        {
            get
            {
                return mMin;
            }

            set
            {
                if (Enabled)
                {
                    mMin = value;
                    // Negative minimums are clamped to 0. For example, setting -5 stores 0.
                    if (value < 0)
                    {
                        mMin = 0;
                    }
                    // Pulls the current value up into range. For example, with mValue 3, setting
                    // Minimum to 10 makes Value 10.
                    if (mValue < mMin)
                    {
                        Value = Minimum;
                    }
                    FireValueChangedAsync();
                }
            }
        }

        public virtual int Maximum
        {
            get
            {
                return mMax;
            }

            set
            {
                if (Enabled)
                {
                    // No check against Minimum is made. For example, with mValue 80, setting
                    // Maximum to 50 lowers Value to 50.
                    mMax = value;
                    if (mValue > value)
                    {
                        Value = value;
                    }
                    FireValueChangedAsync();
                }
            }
        }

        public int Value
        {
            get
            {
                return mValue;
            }

            set
            {
                if (Enabled)
                {
                    // Clamps into [Minimum, Maximum]; with the defaults 0 and 100, setting 130
                    // stores 100.
                    mValue = value;
                    if (mValue < Minimum)
                    {
                        mValue = Minimum;
                    }
                    else if (mValue > Maximum)
                    {
                        mValue = Maximum;
                    }
                    // Starts the animation only when the shown value lags; the tick handler then
                    // walks mDisplayValue toward mValue.
                    if (mDisplayValue != mValue && !mProgressTimer.Enabled)
                    {
                        mProgressTimer.Enabled = true;
                    }
                }
            }
        }

        public virtual int DisplayValue
        {
            get
            {
                return mDisplayValue;
            }
        }

        public virtual bool Error
        {
            [return: System.Runtime.InteropServices.MarshalAs(
                System.Runtime.InteropServices.UnmanagedType.U1
            )]
            get
            {
                return mHasError;
            }

            [param: System.Runtime.InteropServices.MarshalAs(
                System.Runtime.InteropServices.UnmanagedType.U1
            )]
            set
            {
                // Only stored here; the flag reaches listeners as the third argument of the
                // message handlers.
                if (mHasError != value)
                {
                    mHasError = value;
                }
            }
        }

        public bool IsShowingMessage
        {
            [return: System.Runtime.InteropServices.MarshalAs(
                System.Runtime.InteropServices.UnmanagedType.U1
            )]
            get
            {
                return mIsShowingMessage;
            }
        }

        public bool Started
        {
            [return: System.Runtime.InteropServices.MarshalAs(
                System.Runtime.InteropServices.UnmanagedType.U1
            )]
            get
            {
                return mIsStarted;
            }
        }

        public virtual bool Finish
        {
            [return: System.Runtime.InteropServices.MarshalAs(
                System.Runtime.InteropServices.UnmanagedType.U1
            )]
            get
            {
                return mIsFinished;
            }

            [param: System.Runtime.InteropServices.MarshalAs(
                System.Runtime.InteropServices.UnmanagedType.U1
            )]
            set
            {
                // Ignored while disabled or when unchanged, so repeated true assignments do not
                // restart the hide timer.
                if (Enabled && mIsFinished != value)
                {
                    mIsFinished = value;
                    if (value)
                    {
                        // Value and display are both snapped to Maximum, so no further animation
                        // is needed. ValueChanged is then raised synchronously before the hide
                        // countdown begins.
                        Value = Maximum;
                        mDisplayValue = Maximum;
                        raise_ValueChanged(this, EventArgs.Empty);
                        StartHideTimer();
                    }
                    else
                    {
                        // Cancels a pending hide so that clearing Finish within 2000 ms keeps the
                        // progress visible.
                        mHideTimer.Enabled = false;
                    }
                }
            }
        }

        public virtual int HighlightProgressValue
        {
            get
            {
                return mHighlightProgressValue;
            }
        }

        public virtual bool Enabled
        {
            [return: System.Runtime.InteropServices.MarshalAs(
                System.Runtime.InteropServices.UnmanagedType.U1
            )]
            get
            {
                return mEnabled;
            }

            [param: System.Runtime.InteropServices.MarshalAs(
                System.Runtime.InteropServices.UnmanagedType.U1
            )]
            set
            {
                // Only the first change while not started builds the timers, whatever the new
                // value is. Later changes just post ValueChanged.
                if (mEnabled != value)
                {
                    mEnabled = value;
                    if (!mIsStarted)
                    {
                        mHideTimer = new Timer();
                        mProgressTimer = new Timer();
                        mHighlightDelayTimer = new Timer();
                        // The progress timer keeps the Windows Forms default interval. The hide
                        // and highlight-delay timers wait 2000 ms.
                        mHideTimer.Interval = 2000;
                        mHighlightDelayTimer.Interval = 2000;
                        mHideTimer.Tick += HandleHideTimerTick;
                        mProgressTimer.Tick += HandleProgressTimerTick;
                        mHighlightDelayTimer.Tick += HandleHighlightDelayTimerTick;
                        mIsStarted = true;
                        // Posted rather than raised, so ProgressStarted handlers run later on the
                        // invoke target's UI thread.
                        FireProgressStartedAsync();
                    }
                    else
                    {
                        FireValueChangedAsync();
                    }
                }
            }
        }

        public string DialogMessage
        {
            get
            {
                return mDialogMessage;
            }

            set
            {
                // Posts the change through BeginInvoke. ShowMessage instead raises it at once and
                // also sets IsShowingMessage.
                mDialogMessage = value;
                FireDialogMessageChangedAsync(value);
            }
        }

        public string StatusMessage
        {
            get
            {
                return mStatusMessage;
            }

            set
            {
                mStatusMessage = value;
                FireStatusMessageChangedAsync(value);
            }
        }

        public void Abort()
        {
            // Disabling first stops further progress ticks from animating. Because Cleanup later
            // resets mIsFinished to false, Finish reads false after Abort returns.
            Enabled = false;
            mIsFinished = true;
            if (mIsStarted)
            {
                Cleanup();
                FireProgressFinishedAsync();
            }
        }

        public void ResumeAt(int aValue)
        {
            // Setting the display first means no animation runs from the old position. If Enabled
            // is false, Value ignores the call but mDisplayValue still changes.
            mDisplayValue = aValue;
            Value = aValue;
        }

        public void ShowMessage(string aMessage)
        {
            // Unlike the DialogMessage setter, this raises the handler synchronously on the
            // caller's thread.
            mDialogMessage = aMessage;
            mIsShowingMessage = true;
            OnDialogMessageChanged(aMessage);
        }

        public void ShowStatus(string aMessage)
        {
            mStatusMessage = aMessage;
            FireStatusMessageChangedAsync(aMessage);
        }

        public void Clear()
        {
            // Restores the default range of 0 to 100 and clears state. It leaves mEnabled,
            // mIsStarted, mInvokeTarget and the highlight position untouched.
            mMin = 0;
            mMax = 100;
            mValue = 0;
            mDisplayValue = 0;
            mAutoProgress = false;
            mIsFinished = false;
            mHasError = false;
            mIsShowingMessage = false;
            mDialogMessage = string.Empty;
            mStatusMessage = string.Empty;
            Timer a, b;
            // Timers are stopped but not disposed, and their intervals are restored to 2000 ms.
            // Null checks let Clear run before Enabled has ever created them.
            Timer c = mHideTimer;
            if (c != null)
            {
                c.Enabled = false;
                mHideTimer.Interval = 2000;
            }
            b = mProgressTimer;
            if (b != null)
            {
                b.Enabled = false;
            }
            a = mHighlightDelayTimer;
            if (a != null)
            {
                a.Enabled = false;
                mHighlightDelayTimer.Interval = 2000;
            }
        }

        public void Reset()
        {
            // Abort disposes and nulls the timers and posts ProgressFinished, so the following
            // Clear finds no timers to stop.
            if (mIsStarted)
            {
                Abort();
            }
            Clear();
        }

        private void FireDialogMessageChangedAsync(string aMessage)
        {
            // The target is looked up only once and then cached for every later event.
            if (mInvokeTarget == null)
            {
                FindInvokeTarget();
            }
            // If the target's window handle has not been created, the event is dropped rather than
            // queued.
            if (mInvokeTarget.Created)
            {
                object[] args=new object[1];
                args[0]=aMessage;
                // BeginInvoke returns without waiting; the message reaches OnDialogMessageChanged
                // as the single delegate argument.
                mInvokeTarget.BeginInvoke(
                    new ProgressControl_t.MessageDelegate_t(OnDialogMessageChanged), args
                );
            }
        }

        private void OnDialogMessageChanged(string aMessage)
        {
            ProgressMessageHandler_t a = mDialogMessageChangedHandler;
            if (a != null)
            {
                a(this, aMessage, mHasError);
            }
        }

        private void FireStatusMessageChangedAsync(string aMessage)
        {
            if (mInvokeTarget == null)
            {
                FindInvokeTarget();
            }
            if (mInvokeTarget.Created)
            {
                object[] args=new object[1];
                args[0]=aMessage;
                mInvokeTarget.BeginInvoke(
                    new ProgressControl_t.MessageDelegate_t(OnStatusMessageChanged), args
                );
            }
        }

        private void OnStatusMessageChanged(string aMessage)
        {
            ProgressMessageHandler_t a = mStatusMessageChangedHandler;
            if (a != null)
            {
                a(this, aMessage, mHasError);
            }
        }

        private void FireProgressStartedAsync()
        {
            if (mInvokeTarget == null)
            {
                FindInvokeTarget();
            }
            if (mInvokeTarget.Created)
            {
                mInvokeTarget.BeginInvoke(
                    new ProgressControl_t.ProgressDelegate_t(OnProgressStarted)
                );
            }
        }

        private void OnProgressStarted()
        {
            raise_ProgressStarted(this, EventArgs.Empty);
        }

        private void FireProgressFinishedAsync()
        {
            if (mInvokeTarget == null)
            {
                FindInvokeTarget();
            }
            if (mInvokeTarget.Created)
            {
                mInvokeTarget.BeginInvoke(
                    new ProgressControl_t.ProgressDelegate_t(OnProgressFinished)
                );
            }
        }

        private void OnProgressFinished()
        {
            raise_ProgressFinished(this, EventArgs.Empty);
        }

        private void FireValueChangedAsync()
        {
            if (mInvokeTarget == null)
            {
                FindInvokeTarget();
            }
            if (mInvokeTarget.Created)
            {
                mInvokeTarget.BeginInvoke(
                    new ProgressControl_t.ProgressDelegate_t(OnValueChanged)
                );
            }
        }

        private void OnValueChanged()
        {
            raise_ValueChanged(this, EventArgs.Empty);
        }

        private void HandleHideTimerTick(object A_0, EventArgs A_1)
        {
            // The hide timer acts as a one-shot and stops itself in both branches. It hides only
            // if the progress is still finished and enabled when the 2000 ms elapse.
            if (mIsFinished && Enabled)
            {
                mHideTimer.Enabled = false;
                HideProgress();
            }
            else
            {
                mHideTimer.Enabled = false;
            }
        }

        private void HandleProgressTimerTick(object A_0, EventArgs A_1)
        {
            // Ticks that arrive after disabling just stop the timer. Re-enabling does not restart
            // it until Value is set again.
            if (!Enabled)
            {
                mProgressTimer.Enabled = false;
            }
            else
            {
                int a, b;
                bool c = false;
                a = mDisplayValue;
                b = mValue;
                // Catching up moves the display by 5, capped at the target. For example, with
                // display 12 and value 15, the display becomes 15.
                if (a < b)
                {
                    c = true;
                    int e = a + 5;
                    mDisplayValue = e;
                    if (e > b)
                    {
                        mDisplayValue = b;
                    }
                }
                // A display above the value keeps climbing to Maximum, wraps to Minimum, then
                // climbs again. For example, with max 100, value 40 and display 97, the display
                // goes 100, 0, 5, and so on up to 40.
                if (mDisplayValue > b)
                {
                    c = true;
                    a = mDisplayValue;
                    if (a < Maximum)
                    {
                        mDisplayValue = a + 5;
                        if (mDisplayValue > Maximum)
                        {
                            mDisplayValue = Maximum;
                        }
                    }
                    else
                    {
                        mDisplayValue = Minimum;
                    }
                }
                // The non-short-circuit | makes the highlight advance on every tick, even when the
                // display also moved.
                if (IncreaseHighlightValue() | c)
                {
                    raise_ValueChanged(this, EventArgs.Empty);
                }
                // The timer keeps running after the display reaches the value so the highlight
                // keeps moving. In AutoProgress mode, reaching the value sets Finish, which stops
                // the timer through StartHideTimer.
                if (mDisplayValue == mValue && mAutoProgress)
                {
                    Finish = true;
                }
            }
        }

        private void HandleHighlightDelayTimerTick(object A_0, EventArgs A_1)
        {
            // The delay timer acts as a one-shot pause; once it stops, IncreaseHighlightValue
            // resumes moving the band.
            mHighlightDelayTimer.Enabled = false;
        }

        [return: System.Runtime.InteropServices.MarshalAs(
            System.Runtime.InteropServices.UnmanagedType.U1
        )]
        private bool IncreaseHighlightValue()
        {
            // While the pause runs, the highlight stays put and false is returned so this tick
            // need not repaint for it.
            if (mHighlightDelayTimer.Enabled)
            {
                return false;
            }
            int a = mHighlightProgressValue + 8;
            mHighlightProgressValue = a;
            // Wraps once the band has moved past the shown part. For example, with display 50,
            // highlight 72 gives 47, which is not past; the next tick gives 80, and 55 > 50, so it
            // wraps.
            if (a - 25 > mDisplayValue)
            {
                mHighlightProgressValue = Minimum;
                // After finishing there is no pause, so the highlight restarts at once.
                if (!Finish)
                {
                    mHighlightDelayTimer.Enabled = true;
                }
            }
            return true;
        }

        private void StartHideTimer()
        {
            // Stops the animation so ticks cannot move the display away from Maximum during the
            // hide countdown.
            if (mProgressTimer.Enabled)
            {
                mProgressTimer.Enabled = false;
            }
            // A zero interval would mean never hiding. Clear restores 2000 ms.
            if (mHideTimer.Interval > 0)
            {
                mHideTimer.Enabled = true;
            }
        }

        private void FindInvokeTarget()
        {
            // Requires at least one open form. The loop then climbs the Owner chain, so events go
            // to the topmost owner rather than to an owned dialog.
            Form a = Application.OpenForms[0];
            if (a.Owner != null)
            {
                do
                {
                    a = a.Owner;
                }
                while (a.Owner != null);
            }
            mInvokeTarget = a;
        }

        private void Cleanup()
        {
            // Handlers are detached before disposal so no queued tick reaches a disposed or nulled
            // timer.
            mHideTimer.Tick -= HandleHideTimerTick;
            mProgressTimer.Tick -= HandleProgressTimerTick;
            mHighlightDelayTimer.Tick -= HandleHighlightDelayTimerTick;
            IDisposable a, b;
            IDisposable c = mHideTimer;
            if (c != null)
            {
                c.Dispose();
            }
            b = mProgressTimer;
            if (b != null)
            {
                b.Dispose();
            }
            a = mHighlightDelayTimer;
            if (a != null)
            {
                a.Dispose();
            }
            // Nulling the timers and clearing mIsStarted lets the next first change of Enabled
            // build fresh ones. Value, range and messages are kept.
            mHideTimer = null;
            mProgressTimer = null;
            mHighlightDelayTimer = null;
            mEnabled = false;
            mIsStarted = false;
            mAutoProgress = false;
            mIsFinished = false;
        }

        private void HideProgress()
        {
            Cleanup();
            // Raised synchronously. HideProgressAsync posts the same event through BeginInvoke
            // instead.
            raise_ProgressFinished(this, EventArgs.Empty);
        }

        private void HideProgressAsync()
        {
            Cleanup();
            FireProgressFinishedAsync();
        }

        protected virtual void Dispose(
            [System.Runtime.InteropServices.MarshalAs(
                System.Runtime.InteropServices.UnmanagedType.U1
            )] bool A_0
        )
        {
            // Only the explicit Dispose path acts. Hiding a started control raises
            // ProgressFinished on the disposing thread.
            if (A_0)
            {
                if (mIsStarted)
                {
                    HideProgress();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        static ProgressControl_t()
        {
            // Stores the step and width matching the 8 and 25 used in IncreaseHighlightValue.
            scHighlightSpeed = 8;
            scHighlightWidth = 25;
        }

        /// <summary>
        /// Matches OnDialogMessageChanged and OnStatusMessageChanged so they can be posted with
        /// BeginInvoke.
        /// </summary>
        private delegate void MessageDelegate_t(string A_0);

        private delegate void ProgressDelegate_t();
    }
}
