/*
 * Holds the single application object that coordinates shutdown and restart around the main form.
 * Callers first register the main form and can ask AllowExit whether any handler vetoes leaving.
 * They then call Exit, Restart or ResetOptionsAndRestart. Exit raises BeforeExit at once and posts
 * HandleExit to the form's thread, where options may be reset and the form is closed; the restart
 * flag stays readable through RestartPending.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using NativeInterop;
using cs;
using Microsoft.VisualBasic;
using win;
using System.Diagnostics;

namespace bc
{
    internal partial class Application_t :
        IDisposable
    {
        #region "Events"

        public event AllowExit_t AllowExitEvent;
        public event EventHandler BeforeExit;
        public event ResetApplicationOptions_t ResetApplicationOptionsEvent;

        #endregion

        #region "Constructor and Destructor"

        /// <summary>
        /// Double-checked lock: the first check skips locking once the instance exists. The second
        /// check, inside the lock, stops two threads that both saw null from each building an
        /// instance.
        /// </summary>
        public static Application_t Instance
        {
            get
            {
                if( mInstance == null )
                {
                    lock( mSyncLock )
                    {
                        if( mInstance == null )
                        {
                            mInstance = new Application_t();
                        }
                    }
                }

                return mInstance;
            }
        }


        #endregion

        #region "Properties"

        public Form MainWindowHandle
        {
            get
            {
                return mMainFormHandle;
            }
        }

        public bool RestartPending
        {
            get
            {
                return mRestartNeeded;
            }
        }

        /// <summary>
        /// Each read builds a new handle over the same synchronizer pointer, passing through its
        /// Init step again. That handle is separate from the field that Dispose(true) disposes.
        /// </summary>
        public SynchronizerHandle ShutdownSynchronizer
        {
            get 
            { 
                return (new SynchronizerHandle( mShutdownSynchronizer ) );
            }
        }
        #endregion

        #region "Operations"

        public void InitMainFormHandle( Form aParentControl )
        {
            mMainFormHandle = aParentControl;
        }

        /// <summary>
        /// With no handlers the answer is true; any handler that sets Cancel makes it false.
        /// InitMainFormHandle must have run first, as the assert checks in debug builds.
        /// </summary>
        public bool AllowExit()
        {
            Debug.Assert( mMainFormHandle != null );
            CancelEventArgs args = new CancelEventArgs( false );

            if( AllowExitEvent != null )
            {
                AllowExitEvent( args, mMainFormHandle );
            }

            return ( !args.Cancel );
        }

        /// <summary>
        /// The flags are set before Exit so that HandleExit, which runs later on the form's thread,
        /// sees them.
        /// </summary>
        public void Restart()
        {
            mRestartNeeded = true;
            Exit();
        }

        public void ResetOptionsAndRestart()
        {
            mRestartNeeded = true;
            mResetOptions = true;
            Exit();
        }

        public void Exit()
        {
            EventArgs args = EventArgs.Empty;

            if( BeforeExit != null )
            {
                BeforeExit( this, args );
            }

            // BeginInvoke returns at once. HandleExit runs when the main form's thread processes
            // it, after every BeforeExit handler has finished.
            MainWindowHandle.BeginInvoke( new InvokeDelegate( HandleExit ) );
        }

        #endregion

        #region "Helper Methods"

        /// <summary>
        /// Runs on the main form's thread after Exit: options asked to be reset are reset, then the
        /// main form closes, which ends the program (RestartPending tells whether to start again).
        /// </summary>
        private void HandleExit()
        {
            if( mResetOptions && ResetApplicationOptionsEvent != null )
            {
                ResetApplicationOptionsEvent();
            }

            mMainFormHandle.Close();
        }

        /// <summary>
        /// Grows the shared buffered-graphics maximum to at least the control's size and never
        /// shrinks it. Example: a maximum of 225x96 and a control of 300x50 give 300x96. A control
        /// of 100x50 leaves the maximum untouched, as neither side is larger.
        /// </summary>
        public void ExpandDoubleBufferContextMaximumSize( Control aControl )
        {
            BufferedGraphicsContext context = BufferedGraphicsManager.Current;
  
            bool needsExpanding = false;
          
            Size controlSize = aControl.Size;
            Size bufferedContextMaximumSize = context.MaximumBuffer;

            if( controlSize.Width > bufferedContextMaximumSize.Width )
            {
                bufferedContextMaximumSize.Width = controlSize.Width;
                needsExpanding = true;
            }

            if( controlSize.Height > bufferedContextMaximumSize.Height )
            {
                bufferedContextMaximumSize.Height = controlSize.Height;
            }
            else if( !needsExpanding )
            {
                return;
            }

            context.MaximumBuffer = bufferedContextMaximumSize;
        }

        #endregion

        private static readonly object mSyncLock = new object();

        #region "Destructor"
        public void Placeholder()
        {
        }

        protected virtual void Dispose( bool disposing )
        {
            if( disposing )
            {
                try
                {
                }
                finally
                {
                    mShutdownSynchronizer.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }

        #endregion

        #region "Member Variables"

        private static Application_t mInstance;
        private Form mMainFormHandle;
        private bool mRestartNeeded;
        private bool mResetOptions;
        private readonly SynchronizerHandle mShutdownSynchronizer;

        #endregion
    }
}
