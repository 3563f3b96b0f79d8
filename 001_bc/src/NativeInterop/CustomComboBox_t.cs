/*
 * Replaces a combo box's native drop-down list with a borderless Form, kept out of the taskbar,
 * that hosts whatever control is set through the Control property. When the list drops, OnDropDown
 * shows the hosted control and places the form with DisplayControl. It then closes the native list
 * and starts a 10 ms timer that keeps selecting the hosted control until that control has focus.
 * The form hides again when the hosted control loses focus or turns invisible, so the hosted
 * control can close the drop-down by hiding itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace NativeInterop {

    public partial class CustomComboBox_t : ComboBox {

        private System.Windows.Forms.Control mControl;
        private System.Windows.Forms.Form mForm;
        private System.Windows.Forms.Timer mTimer;

        public CustomComboBox_t() {
            mForm = new Form();
            mTimer = new Timer();

            // Set only after every step succeeds; if one throws, the finally block disposes the
            // combo before the exception leaves the constructor.
            bool allocationSucceeded = false;

            try {
                Control = new System.Windows.Forms.Control();

                this.DropDownStyle = ComboBoxStyle.DropDownList;

                mForm.StartPosition = FormStartPosition.Manual;
                mForm.FormBorderStyle = FormBorderStyle.None;
                mForm.Hide();
                mForm.ShowInTaskbar = false;
                // The native list is kept one pixel high, since the hosted form is shown in its
                // place.
                this.DropDownHeight = 1;

                mTimer.Interval = 10;
                mTimer.Tick += new EventHandler(HandleTimerTick);

                allocationSucceeded = true;
            }
            finally {
                if( ! allocationSucceeded )
                    base.Dispose(true);
            }
        }

        public virtual System.Windows.Forms.Control Control {
            get { return mControl; }
            // The previous control is taken off the form, unhooked and disposed, so a control
            // given here belongs to the combo and must not be used after it is replaced.
            set {
                System.Windows.Forms.Control ctrl;
                ctrl = mControl;

                if( ctrl != null ) {
                    mForm.Controls.Remove(ctrl);

                    mControl.LostFocus -= new EventHandler(HandleControlLostFocus);
                    mControl.VisibleChanged -= new EventHandler(HandleControlVisibilityChanged);

                    System.IDisposable disp = mControl;

                    if( disp != null )
                        disp.Dispose();

                    mControl = null;
                }

                mControl = value;

                if( value != null ) {
                    // The control fills the form, so DropDownSize sets its size too.
                    value.Dock = DockStyle.Fill;
                    Color color = this.BackColor;
                    mControl.BackColor = color;

                    mControl.LostFocus += new EventHandler(HandleControlLostFocus);
                    mControl.VisibleChanged += new EventHandler(HandleControlVisibilityChanged);

                    mForm.Controls.Add(mControl);
                }
            }
        }

        public virtual System.Drawing.Size DropDownSize {
            get { return mForm.Size; }
            set { mForm.Size = value; }
        }

        #region EVENT Handlers
        // -------------------------------

        protected override void OnDropDown(EventArgs e) {
            base.OnDropDown (e);

            // The Control property must be set before the list drops, since mControl is used here
            // without a null check.
            mControl.Visible = true;

            if( ! mForm.Visible )
                DisplayControl();

            DroppedDown = false;
            mTimer.Enabled = true;
        }

        protected virtual void DisplayControl() {
            Rectangle screenBounds = Screen.FromControl(this).Bounds;

            Point location;

            // Example: a box at screen (100, 500) that is 150 wide and 20 high puts the form's
            // top-left corner at (100, 520).
            location = this.PointToScreen(Point.Empty);
            location.Y = this.Height + location.Y;

            mForm.Location = location;

            Rectangle frameBounds = mForm.Bounds;

            // With a 200x300 form and a screen bottom of 768, the form would end at 820, so it
            // moves above the box to 520 - 20 - 300 = 200 and ends at the box's top, 500.
            if( frameBounds.Bottom > screenBounds.Bottom ) {
                location.Y = location.Y - this.Height - mForm.Height;
                mForm.Location = location;
            }

            Rectangle subBounds = mForm.Bounds;

            // The form's right edge is lined up with the box's: 150 + (100 - 200) = 50, so the
            // form spans 50 to 250, as the box does.
            if( subBounds.Right > screenBounds.Right ) {
                int controlLeft = location.X - mForm.Width;

                location.X = this.Width + controlLeft;
                mForm.Location = location;
            }

            mForm.Show();
        }

        protected virtual void HandleControlVisibilityChanged(object sender, System.EventArgs e) {
            if( ! mControl.Visible )
                mForm.Hide();
        }

        protected virtual void HandleControlLostFocus(object sender, System.EventArgs e) {
            mForm.Hide();
        }

        protected virtual void HandleTimerTick(object sender, System.EventArgs e) {
            // Ticks repeat until the hosted control has focus or is hidden, and then the timer
            // turns itself off.
            if( ( ! mControl.Focused ) && mControl.Visible ) {
                mControl.Select();
            }
            else {
                mTimer.Enabled = false;
            }

            if( DroppedDown )
                DroppedDown = false;
        }

        protected System.Windows.Forms.Form Form {
            get { return mForm; }
            set { mForm = value; }
        }

        protected System.Windows.Forms.Timer Timer {
            get { return mTimer; }
            set { mTimer = value; }
        }

        // -------------------------------
        #endregion


        #region IDisposable Members
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing) {
            if( disposing ) {
                try {
                    this.ReleaseResources(  );
                }
                finally {
                    base.Dispose (true);
                }
            }
            else {
                base.Dispose (false);
            }
        }
        #endregion
    }
}
