using System;
using System.Timers;

namespace bc
{
    /// <summary>
    /// Interactive timer that fades a simple layered form a specified target
    /// alpha value over a specified interval. Note that the target alpha
    /// may be larger or smaller than the form's current alpha.
    /// </summary>
    internal partial class LayeredFormFader_t : IDisposable
    {
        /// <summary>
        /// Raised from the Elapsed handler, which System.Timers.Timer calls on a thread-pool thread
        /// unless SynchronizingObject is set, so subscribers may not be on the UI thread.
        /// </summary>
        public event EventHandler FadeComplete;

        protected void raise_FadeComplete(object value0, EventArgs value1) { if (FadeComplete != null) FadeComplete(value0, value1); }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="aEndAlpha">End value of fade.</param>
        /// <param name="aTimeInMs">Fading time in milliseconds.</param>
        public LayeredFormFader_t(byte aEndAlpha, int aTimeInMs)
        {
            // configure fading parameters
            mTimer          = new Timer();
            // Tick period for the fade; every alpha step is spaced by this interval.
            mTimerInterval  = 15; /* ms */
            mTimeInMs       = aTimeInMs;
            mEndAlpha       = aEndAlpha;
            mStep           =  0.0;
            mStepSum        =  0.0;
            mStartAlpha     =  0;
            mNumberOfStepsLeft  =  0;
        }

        /// <summary>
        /// The layered form to fade in/out.
        /// </summary>
        public SimpleLayeredForm_t LayeredForm
        {
            get
            {
                // return simple layered form
                return mLayeredForm ;
            }
        }

        /// <summary>
        /// Fades aLayeredForm from its alpha now to the end alpha in equal steps, one a tick;
        /// FadeComplete follows the last step.
        /// </summary>
        public void Start(SimpleLayeredForm_t aLayeredForm)
        {
            mLayeredForm = aLayeredForm;
            mStartAlpha = aLayeredForm.Alpha;
            mNumberOfStepsLeft = Math.Max(1, mTimeInMs / mTimerInterval);
            mStep = ((double) mEndAlpha - mStartAlpha) / mNumberOfStepsLeft;
            mStepSum = 0.0;
            mTimer.Interval = mTimerInterval;
            mTimer.Elapsed += HandleTimerTick;
            mTimer.Start();
        }

        /// <summary>
        /// Handler method for the fading.
        /// </summary>
        /// <param name="sender">who sends the message</param>
        /// <param name="e">arguments of event</param>
        private void HandleTimerTick(object sender, System.Timers.ElapsedEventArgs e)
        {
            // check if the timer is still enabled.
            // If not, do not perform fade.
            if ((mTimer != null) && (mTimer.Enabled == true))
            {
                // do a step down
                mStepSum += mStep;
                // The % 256 folds the running sum into byte range and the cast drops the fraction,
                // e.g. start 0 with a step of 8.5 gives 25 after three ticks; start 200 with a sum
                // of 60.0 gives 260 % 256 = 4.
                mLayeredForm.Alpha = (byte) ((mStartAlpha + mStepSum) % 256);
                --mNumberOfStepsLeft;

                // check if last step
                if (mNumberOfStepsLeft <= 0)
                {
                    // get target alpha
                    byte x = mEndAlpha;

                    // clamp alpha to correct value
                    if (mLayeredForm.Alpha != x)
                    {
                        // Truncating the double sum can leave the alpha short of the target, so
                        // the last step forces the exact end value.
                        mLayeredForm.Alpha = x;
                    }

                    // stop timer
                    mTimer.Stop();

                    // remove event handler
                    mTimer.Elapsed -= HandleTimerTick;

                    // generate event
                    raise_FadeComplete(this, EventArgs.Empty);
                }
            }

        }

        // attributes
        private SimpleLayeredForm_t mLayeredForm; // layered form to fade
        private Timer mTimer;                   // timer to fade
        private int mTimerInterval;             // time interval of steps [ms]
        private int mTimeInMs;                  // time of fading [ms]
        private byte mEndAlpha;                 // end alpha value
        private double mStep;                   // step of alpha per interval
        private double mStepSum;                // sum of the steps
        private byte mStartAlpha;               // start alpha value
        private int mNumberOfStepsLeft;         // number of steps left

        /// <summary>
        /// A fade still running stops; the form stays as it is.
        /// </summary>
        private void ReleaseResources()
        {
            if (mTimer != null)
            {
                mTimer.Stop();
                mTimer.Elapsed -= HandleTimerTick;
                mTimer.Dispose();
                mTimer = null;
            }
        }

        /// <summary>
        /// Resources are released only on the disposing path reached from Dispose(); the false path
        /// touches nothing.
        /// </summary>
        protected virtual void Dispose(bool A_0)
        {
            if (A_0)
            {
                // release resources of this fader
                ReleaseResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
