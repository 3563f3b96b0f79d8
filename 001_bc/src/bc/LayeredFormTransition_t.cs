using System;
using System.Timers;

using System.Drawing;

namespace bc
{
    /// <summary>
    /// Base class for transitions between two locations for a layered form.
    /// </summary>
    internal abstract partial class LayeredFormTransition_t : IDisposable
    {
        public event EventHandler TransitionComplete;

        /// <summary>
        /// Raised from timer callbacks, which run on thread-pool threads unless the timer has a
        /// SynchronizingObject.
        /// </summary>
        protected void raise_TransitionComplete(object value0, EventArgs value1) { if (TransitionComplete != null) TransitionComplete(value0, value1); }


        /// <summary>
        /// Callback that is called when transition starts.
        /// </summary>
        protected abstract void OnStart() ;

        /// <summary>
        /// Callback that is called with every timer tick.
        /// </summary>
        protected abstract void OnTimerTick() ;

        /// <summary>
        /// Starting point.
        /// </summary>
        public Point StartPoint
        {
            get
            {
                return mStartPoint ;
            }
        }

        /// <summary>
        /// Ending point.
        /// </summary>
        public Point EndPoint
        {
            get
            {
                return mEndPoint ;
            }
        }

        /// <summary>
        /// Number of steps.
        /// </summary>
        public int NumSteps
        {
            get
            {
                return mNumSteps ;
            }
        }

        /// <summary>
        /// Number of steps that are left.
        /// </summary>
        public int NumStepsLeft
        {
            get
            {
                return mNumberOfStepsLeft;
            }
        }

        /// <summary>
        /// Timer's interval.
        /// </summary>
        public int TimerInterval
        {
            get
            {
                return mTimerInterval;
            }
        }

        /// <summary>
        /// The layered form that is moved.
        /// </summary>
        public SimpleLayeredForm_t LayeredForm
        {
            get
            {
                return mLayeredForm;
            }
        }

        /// <summary>
        /// States advance in declaration order: fade-in completion moves to eTransition, the last
        /// movement tick to eWait, the wait tick to eFadeOut, and fade-out completion to eFinished.
        /// </summary>
        private enum TransitionStates_t
        {
            eFadeIn,
            eTransition,
            eWait,
            eFadeOut,
            eFinished
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="aLayeredForm">The form to move.</param>
        /// <param name="aEnd">End point of movement.</param>
        /// <param name="aTransitionTimeInMs">Duration of movement in milliseconds.</param>
        /// <param name="aFadeIn">Fade-in action.</param>
        /// <param name="aWaitTime">Waiting time after movement is finished.</param>
        /// <param name="aFadeOut">Fade-out action.</param>
        public LayeredFormTransition_t(SimpleLayeredForm_t aLayeredForm, Point aEnd, int aTransitionTimeInMs
            , LayeredFormFader_t aFadeIn, int aWaitTime, LayeredFormFader_t aFadeOut)
        {
            // init attributes
            mLayeredForm = aLayeredForm;
            // NumSteps must be above zero before OnStart runs, because the linear subclass divides
            // by it in double arithmetic, where zero gives infinity or NaN instead of an
            // exception.
            mNumSteps    = 0;
            mNumberOfStepsLeft = 0;

            // timer specific
            mTimer           = new Timer();
            // Same 15 ms tick as LayeredFormFader_t.
            mTimerInterval   = 15; /* ms */
            mTransitionTimeInMs = aTransitionTimeInMs;
            // Captured once here; if the form is moved before the transition runs, the path still
            // starts from this point.
            mStartPoint      = aLayeredForm.Location;
            mEndPoint        = aEnd;

            // fade in/out specific
            mFadeIn          = aFadeIn;
            // May be null: the shorter constructors of LayeredFormLinearTransition_t pass null for
            // the fade-out, or for both fades.
            mFadeOut         = aFadeOut;

            // wait specific
            mWaitTimeInMs    = aWaitTime;

            // initial state
            mCurrentState    = TransitionStates_t.eFadeIn;
        }

        /// <summary>
        /// Movement timer method.
        /// </summary>
        /// <param name="sender">whom sends the message</param>
        /// <param name="e">argument of the event</param>
        private void HandleTimerTick(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Elapsed can still be delivered after Stop, so ticks arriving outside eTransition are
            // dropped instead of moving the form further.
            if (mCurrentState == TransitionStates_t.eTransition )
            {

                // move form one step
                OnTimerTick();

                // decrement number of remaining steps
                --mNumberOfStepsLeft;

                // check if last step was gone
                if (mNumberOfStepsLeft <= 0)
                {
                    // get target point
                    Point P;
                    // Per-tick positions are truncated, so the form can end a pixel or more short;
                    // the last step snaps it to the exact end point.
                    P = mEndPoint ;

                    // snap form to target point
                    if (mLayeredForm.Location != P)
                    {
                        mLayeredForm.Location = mEndPoint ;
                    }

                    // stop timer
                    mTimer.Stop();

                    // remove event handler
                    mTimer.Elapsed -= HandleTimerTick;

                    // change state
                    mCurrentState = TransitionStates_t.eWait;

                    // continue in state loop
                    RunState();
                }
            }
        }

        /// <summary>
        /// Wait timer method.
        /// </summary>
        private void HandleWaitTimerTick(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The state check makes the wait step run once, even if a second Elapsed arrives
            // before the handler is removed.
            if (mCurrentState == TransitionStates_t.eWait)
            {
                // remove event handler
                mTimer.Elapsed -= HandleWaitTimerTick;

                // stop timer
                mTimer.Stop();

                // change state
                mCurrentState = TransitionStates_t.eFadeOut ;

                // continue in state loop
                RunState();
            }
        }

        /// <summary>
        /// Handler method that is called when fade procedure has
        /// complete.
        /// </summary>
        private void HandleFadeInComplete(object sender, EventArgs e)
        {
            // remove handler
            mFadeIn.FadeComplete -= HandleFadeInComplete;

            // advance state
            mCurrentState = TransitionStates_t.eTransition;

            // check
            RunState();
        }

        /// <summary>
        /// Handler method that is called when fade procedure has
        /// complete.
        /// </summary>
        private void HandleFadeOutComplete(object sender, EventArgs e)
        {
            // remove handler
            mFadeOut.FadeComplete -= HandleFadeOutComplete;

            // advance state
            mCurrentState = TransitionStates_t.eFinished ;

            // check
            RunState();
        }

        /// <summary>
        /// Runs the current state: fade in, move in steps, wait, fade out, then tell of the end.
        /// A missing fade or wait passes straight on to the next state.
        /// </summary>
        private void RunState()
        {
            switch (mCurrentState)
            {
                case TransitionStates_t.eFadeIn:
                    if (mFadeIn != null)
                    {
                        mFadeIn.FadeComplete += HandleFadeInComplete;
                        mFadeIn.Start(mLayeredForm);
                        return;
                    }
                    mCurrentState = TransitionStates_t.eTransition;
                    RunState();
                    break;
                case TransitionStates_t.eTransition:
                    mNumSteps = Math.Max(1, mTransitionTimeInMs / mTimerInterval);
                    mNumberOfStepsLeft = mNumSteps;
                    OnStart();
                    mTimer.Interval = mTimerInterval;
                    mTimer.Elapsed += HandleTimerTick;
                    mTimer.Start();
                    break;
                case TransitionStates_t.eWait:
                    if (mWaitTimeInMs > 0)
                    {
                        mTimer.Interval = mWaitTimeInMs;
                        mTimer.Elapsed += HandleWaitTimerTick;
                        mTimer.Start();
                        return;
                    }
                    mCurrentState = TransitionStates_t.eFadeOut;
                    RunState();
                    break;
                case TransitionStates_t.eFadeOut:
                    if (mFadeOut != null)
                    {
                        mFadeOut.FadeComplete += HandleFadeOutComplete;
                        mFadeOut.Start(mLayeredForm);
                        return;
                    }
                    mCurrentState = TransitionStates_t.eFinished;
                    RunState();
                    break;
                case TransitionStates_t.eFinished:
                    raise_TransitionComplete(this, EventArgs.Empty);
                    break;
            }
        }

        private void ReleaseResources()
        {
            mTimer.Stop();
            mTimer.Elapsed -= HandleTimerTick;
            mTimer.Elapsed -= HandleWaitTimerTick;
            mTimer.Dispose();
            if (mFadeIn != null)
            {
                mFadeIn.FadeComplete -= HandleFadeInComplete;
            }
            if (mFadeOut != null)
            {
                mFadeOut.FadeComplete -= HandleFadeOutComplete;
            }
        }

        /// <summary>
        /// Continues the state machine with the wait state.
        /// </summary>
        private void OnTransitionComplete()
        {
            // continue with wait state
            mCurrentState = TransitionStates_t.eWait;

            // continue in state loop
            RunState();
        }

        // transition attributes
        protected SimpleLayeredForm_t mLayeredForm; // form to move
        private int mNumSteps;                  // number of steps in transition
        private int mNumberOfStepsLeft;         // number of steps remaining
        private Timer mTimer;                   // timer that initiates the steps
        private int mTimerInterval;             // interval time of one step
        private int mTransitionTimeInMs;        // time of transition
        private Point mStartPoint ;             // starting point of move
        private Point mEndPoint ;               // ending point of move

        // fade in / out attributes
        private LayeredFormFader_t mFadeIn;     // fade in animation
        private LayeredFormFader_t mFadeOut;    // fade out animation

        // wait attributes
        private int mWaitTimeInMs ;             // waiting time

        // complete transition
        private TransitionStates_t mCurrentState; // state machine

        /// <summary>
        /// Resources are released only on the disposing path; the false path touches nothing.
        /// </summary>
        protected virtual void Dispose(bool A_0)
        {
            if (A_0)
            {
                // release resources of this transition
                this.ReleaseResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
