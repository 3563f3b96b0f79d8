/*
 * Holds back the writing of bound values from controls to their data sources until the typing
 * pauses. Register hooks a control's KeyDown and Validating events. Any key other than Escape
 * marks the control as changed and restarts a 700 ms timer; when the timer fires, every changed
 * control's bindings are written back. Escape drops the control's pending change and reloads its
 * value from the source. Unregister writes any pending change before it unhooks the control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc {

    // Delays writing bound control values back to their data sources
    internal class DelayedBinding_t : NativeInterop.Singleton_t<DelayedBinding_t>, IDisposable {

        private System.Windows.Forms.Timer mTimer;
        private IList<System.Windows.Forms.Control> mControls;
        private IList<System.Windows.Forms.Control> mChangedControls;

        private DelayedBinding_t() {
            mTimer = new System.Windows.Forms.Timer();
            mControls = new System.Collections.Generic.List<System.Windows.Forms.Control>();
            mChangedControls = new System.Collections.Generic.List<System.Windows.Forms.Control>();

            mTimer.Interval = 700;
            mTimer.Tick += new System.EventHandler(HandleTimerTick);
        }

        public void Register(System.Windows.Forms.Control aControl) {
            aControl.KeyDown += new System.Windows.Forms.KeyEventHandler(HandleControlKeyDown);
            aControl.Validating += new System.ComponentModel.CancelEventHandler(HandleControlValidating);

            mControls.Add(aControl);
        }

        public void Unregister(System.Windows.Forms.Control aControl) {
            // A pending change is written first, so unregistering keeps what the user typed.
            if( mChangedControls.Contains(aControl)) {
                TextBoxBase container = aControl as TextBoxBase;

                // The caret position is saved before the write and put back after it, so the caret
                // stays where the user left it.
                int selectionStart = 0;

                if( container != null )
                    selectionStart = container.SelectionStart;

                foreach( Binding binding in aControl.DataBindings )
                    WriteValue(binding);

                if( container != null )
                    container.SelectionStart = selectionStart;

                mChangedControls.Remove(aControl);
            }

            aControl.KeyDown -= new System.Windows.Forms.KeyEventHandler(HandleControlKeyDown);
            aControl.Validating -= new System.ComponentModel.CancelEventHandler(HandleControlValidating);

            mControls.Remove(aControl);
        }

        public void ReadValue(System.Windows.Forms.Control aControl) {
            mChangedControls.Remove(aControl);

            // Drops any pending write, reloads every binding, then clears the error values that
            // both converters keep for the control.
            foreach( Binding binding in aControl.DataBindings ) binding.ReadValue();

            DataBindingConverter_t.Instance.ResetErrorValue(aControl);
            UserDataNamingConverter_t.Instance.ResetErrorValue( aControl );
        }

        private void ReleaseResources() {
        }

        /// <summary>
        /// A value that does not parse is refused and the data keeps its own (the framework
        /// reports the parse error as the binding's; Mono lets it out of WriteValue).
        /// </summary>
        private static void WriteValue(Binding aBinding) {
            try {
                aBinding.WriteValue();
            }
            catch( FormatException ) {
            }
        }

    void HandleTimerTick(object sender, System.EventArgs e) {
            // Stopped first, so one pause gives one write.
            mTimer.Stop();

            int selectionStart = 0;
            TextBoxBase container;

            foreach( System.Windows.Forms.Control control in mChangedControls ) {
                container = control as TextBoxBase;

                selectionStart = 0;

                if( container != null )
                    selectionStart = container.SelectionStart;

                foreach( Binding binding in control.DataBindings )
                    WriteValue(binding);

                if( container != null )
                    container.SelectionStart = selectionStart;
            }

            // Cleared after the loop rather than during it, because the list is being enumerated.
            mChangedControls.Clear();
        }

        void HandleControlValidating(object sender, System.ComponentModel.CancelEventArgs e) {
            System.Windows.Forms.Control control = (System.Windows.Forms.Control) sender;

            // The control is no longer treated as changed, but the timer still restarts, so the
            // other controls' pending writes wait another 700 ms.
            mChangedControls.Remove(control);

            mTimer.Stop();
            mTimer.Start();
        }

        void HandleControlKeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            System.Windows.Forms.Control control = (System.Windows.Forms.Control) sender;

            // Escape discards the typed text as ReadValue does; any other key adds the control
            // once, so each control is written at most once per tick.
            if( e.KeyCode == System.Windows.Forms.Keys.Escape ) {
                mChangedControls.Remove(control);

                foreach( Binding binding in control.DataBindings ) binding.ReadValue();

                DataBindingConverter_t.Instance.ResetErrorValue(control);
                UserDataNamingConverter_t.Instance.ResetErrorValue(control);
            }

            else if( ! mChangedControls.Contains(control) )
                mChangedControls.Add(control);

            // Stop then Start restarts the countdown: keys at 0, 300 and 600 ms give one write at
            // 1300 ms.
            mTimer.Stop();
            mTimer.Start();
        }

        #region IDisposable Members

    protected virtual void Dispose(bool disposing) {
                if( disposing ) {
                    this.ReleaseResources(  );
                }
            }

    public void Dispose() {
                this.Dispose( true );
                GC.SuppressFinalize( this );
            }

        #endregion
    }

}
