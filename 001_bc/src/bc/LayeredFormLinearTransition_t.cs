using System.Drawing;

namespace bc
{
    /// <summary>
    /// Movement for layered form implemented as linear step.
    /// </summary>
    internal class LayeredFormLinearTransition_t : LayeredFormTransition_t
    {
        // implemented methods
        protected override void OnStart()
        {
            // calculate steps
            mStepX = (((double)(EndPoint.X) - (StartPoint.X)) / NumSteps);
            // Example: start (100,200), end (400,200), NumSteps 20 gives mStepX 15.0 and mStepY
            // 0.0.
            mStepY = (((double)(EndPoint.Y) - (StartPoint.Y)) / NumSteps);
        }

        protected override void OnTimerTick()
        {
            // use double for precise summation of small steps
            mTotalStepX += mStepX;
            // Summing doubles and truncating once keeps fractions: a step of 2.4 over 5 ticks
            // totals 12, where truncating each step to 2 would give 10.
            mTotalStepY += mStepY;

            // recalculate position
            Point P = new Point();
            // The int cast truncates toward zero, so on negative moves the form trails by up to
            // one pixel until the base snaps it on the last step.
            P.X = StartPoint.X + (int) mTotalStepX;
            P.Y = StartPoint.Y + (int) mTotalStepY;

            // update layered form
            mLayeredForm.Location = P;
        }


        /// <summary>
        /// Constructor with fade in, wait and fade out.
        /// </summary>
        /// <param name="aForm">Form to move.</param>
        /// <param name="aEndPoint">Ending point of animation.</param>
        /// <param name="aTimeInMs">Duration of movement [ms].</param>
        /// <param name="aFadeIn">Fade-in animation form start position.</param>
        /// <param name="aWaitTime">Wait after first animation [ms].</param>
        /// <param name="aFadeOut">Fade-out animation before quit.</param>
        public LayeredFormLinearTransition_t(SimpleLayeredForm_t aForm, Point aEndPoint, int aTimeInMs,
                     LayeredFormFader_t aFadeIn, int aWaitTime, LayeredFormFader_t aFadeOut)
            : base(aForm, aEndPoint, aTimeInMs, aFadeIn, aWaitTime, aFadeOut)
        {
            // init steps
            mStepX = 0.0;
            // Totals start at zero, so the first tick places the form one full step from
            // StartPoint.
            mStepY = 0.0;
            mTotalStepX = 0.0;
            mTotalStepY = 0.0;
        }

        /// <summary>
        /// Constructor with fade in and wait.
        /// </summary>
        /// <param name="aForm">Form to move.</param>
        /// <param name="aEndPoint">Ending point of animation.</param>
        /// <param name="aTimeInMs">Duration of movement [ms].</param>
        /// <param name="aFadeIn">Fade-in animation form start position.</param>
        public LayeredFormLinearTransition_t(SimpleLayeredForm_t aForm, Point aEndPoint,
            int aTimeInMs, LayeredFormFader_t aFadeIn)
            : base(aForm, aEndPoint, aTimeInMs, aFadeIn, 0, null)
        {
            // init steps
            mStepX = 0.0;
            mStepY = 0.0;
            mTotalStepX = 0.0;
            mTotalStepY = 0.0;
        }

        /// <summary>
        /// Constructor with fade base start position.
        /// </summary>
        /// <param name="aForm">Form to move.</param>
        /// <param name="aEndPoint">Ending point of animation.</param>
        /// <param name="aTimeInMs">Duration of movement [ms].</param>
        public LayeredFormLinearTransition_t(SimpleLayeredForm_t aForm, Point aEndPoint,
                        int aTimeInMs) : base(aForm, aEndPoint, aTimeInMs, null, 0, null)
        {
            // init steps
            mStepX = 0.0;
            mStepY = 0.0;
            mTotalStepX = 0.0;
            mTotalStepY = 0.0;
        }


        // implementation specifics
        private double mStepX;
        private double mStepY;
        private double mTotalStepX;
        private double mTotalStepY;

        /// <summary>
        /// Nothing of its own to release; base disposal runs in the finally.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool A_0)
        {
            if (A_0)
            {
                try
                {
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
