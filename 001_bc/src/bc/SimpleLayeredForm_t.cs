using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Simple form with alpha blending that can be used as a 'tooltip'.
    /// </summary>
    internal partial class SimpleLayeredForm_t : Form
    {
        /// <summary>
        /// The form is owned by aOwner, starts opaque and follows the owner's moves.
        /// </summary>
        public SimpleLayeredForm_t(Form aOwner)
        {
            mBitmap = new NativeInterop.ImageHandle(null);
            mAlpha = 255;
            mFollowParentMove = true;
            mUpdateOnVisibleChanged = true;
            Owner = aOwner;
            if (aOwner != null)
            {
                aOwner.LocationChanged += new EventHandler(HandleOwnerLocationChanged);
            }
            LocationChanged += new EventHandler(HandleThisLocationChanged);
        }

        /// <summary>
        /// Keeps a snapshot of the form and its controls as they are drawn now.
        /// </summary>
        protected void Render()
        {
            if (Width > 0 && Height > 0)
            {
                Bitmap lBitmap = new Bitmap(Width, Height);
                DrawToBitmap(lBitmap, new Rectangle(Point.Empty, Size));
                mBitmap.Reset(lBitmap);
            }
        }

        /// <summary>
        /// Shows the form with its alpha (the whole window's opacity) and redraws it. A hidden
        /// form has nothing to show yet: the update waits until it becomes visible.
        /// </summary>
        protected void UpdateBlending()
        {
            if (!Visible || !IsHandleCreated)
            {
                mUpdateOnVisibleChanged = true;
                return;
            }
            Opacity = mAlpha / 255.0;
            Invalidate(true);
        }

        /// <summary>
        /// The form was moved: it is shown again at its new place.
        /// </summary>
        private void UpdatePosition()
        {
            UpdateBlending();
        }

        private void ReleaseResources()
        {
            if (Owner != null)
            {
                Owner.LocationChanged -= new EventHandler(HandleOwnerLocationChanged);
            }
            LocationChanged -= new EventHandler(HandleThisLocationChanged);
        }

        /// <summary>
        /// Method for updating the internal form without smooth
        /// animation.
        /// </summary>
        public void RefreshForm(ref Point aNewLocation)
        {
            // While the flag is set, HandleThisLocationChanged does not recompute the owner
            // offset; the finally clears the flag even if setting Location throws.
            try
            {
                // let form's location weakly update in handler
                mIgnoreLocationChange = true;
                Location = aNewLocation;
            }
            finally
            {
                // restore strict location update
                mIgnoreLocationChange = false;
            }
            // Render runs before UpdateBlending, the same order used in OnLoad and in the
            // MessageBalloon_t text setters.
            Render();
            UpdateBlending();
        }

        /// <summary>
        /// Alpha channel of form.
        /// </summary>
        public byte Alpha
        {
            get
            {
                // return alpha
                return mAlpha ;
            }
            // UpdateBlending runs only on a real change, so a fader tick that yields the same
            // truncated alpha costs no redraw.
            set
            {
                // update alpha in case of changes
                if (this.mAlpha != value)
                {
                    // set member
                    this.mAlpha = value;

                    // redraw
                    UpdateBlending() ;
                }
            }
        }

        /// <summary>
        /// Monitors if this form should follow the movement of the
        /// parent form that was handed over at construction.
        /// </summary>
        public bool FollowParentMove
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // follow parent
                return mFollowParentMove ;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // window follows or not
                this.mFollowParentMove = value ;
            }
        }

        /// <summary>
        /// Sets the create parameters of the window such that it is
        /// a layered window.
        /// </summary>
        protected override CreateParams CreateParams
        {
            // CreateParams is read when the window handle is created, so the layered bit applies
            // to handles created after this point.
            get
            {
                // get data
                CreateParams tParams = base.CreateParams;

                // window style
                tParams.ExStyle |= 0x00080000 ; // set layered window style bit

                // return params
                return tParams ;
            }
        }

        /// <summary>
        /// Initialize some members that need complete internals.
        /// </summary>
        /// <param name="e">Arguments of onload.</param>
        protected override void OnLoad(System.EventArgs e)
        {
            // check base
            base.OnLoad(e);

            // calculate offset distance to owner form
            mOffsetFromParentLocation = new Size(this.Location.X - Owner.Location.X
                                               , this.Location.Y - Owner.Location.Y);

            // init
            this.Render();
            this.UpdateBlending();
        }

        /// <summary>
        /// Updates the blending once the form becomes visible, if an
        /// update is pending.
        /// </summary>
        /// <param name="e">Arguments of event.</param>
        protected override void OnVisibleChanged(System.EventArgs e)
        {
            // reset base
            base.OnVisibleChanged(e);

            // check visibility
            if (Visible && mUpdateOnVisibleChanged)
            {
                // update
                UpdateBlending();

                // reset update flag
                mUpdateOnVisibleChanged = false;
            }
        }

        /// <summary>
        /// Repositions this form onto the parent form, if form should
        /// follow parent's location.
        /// </summary>
        /// <param name="aSender">Who sends the message?</param>
        /// <param name="e">Arguments of event.</param>
        private void HandleOwnerLocationChanged(object aSender, EventArgs e)
        {
            // check if this should follow the move
            if (mFollowParentMove)
            {
                // The flag stops this form's own LocationChanged handler from recomputing the
                // offset from the position just derived from it.
                try
                {
                    // do not handle incoming event
                    mIgnoreLocationChange = true;

                    // reposition this form
                    Location = new Point(mOffsetFromParentLocation.Width + Owner.Location.X
                                       , mOffsetFromParentLocation.Height + Owner.Location.Y);
                }
                finally
                {
                    // listen to events from now on
                    mIgnoreLocationChange = false;
                }

                // correct kernel coordinates
                UpdatePosition() ;
            }
        }

        /// <summary>
        /// Handler if this location has changed.
        /// </summary>
        /// <param name="aSender">Who sends the message?</param>
        /// <param name="e">Arguments of event.</param>
        private void HandleThisLocationChanged(object aSender, EventArgs e)
        {
            // do something only in case of really changed location
            if (!mIgnoreLocationChange && Visible)
            {
                // recalc offset distance to owner form
                mOffsetFromParentLocation = new Size(this.Location.X - Owner.Location.X
                                                   , this.Location.Y - Owner.Location.Y);

                // necessary update
                UpdatePosition();
            }
        }

        // members
        private byte mAlpha;                // alpha channel
        private bool mFollowParentMove ;    // follow move of owner form?
        /// <summary>
        /// True only inside the try blocks that move the form programmatically; the finally blocks
        /// always reset it.
        /// </summary>
        private bool mIgnoreLocationChange; // help - should we handle location changes
        /// <summary>
        /// Consumed in OnVisibleChanged: the first time the form is visible with this flag set,
        /// blending is redone and the flag cleared.
        /// </summary>
        private bool mUpdateOnVisibleChanged; // bool that is true for a necessary update of visible changed

        /// <summary>
        /// Set in OnLoad and whenever the form moves by itself while visible; both places read
        /// Owner, so the form needs an owner before it loads.
        /// </summary>
        private Size mOffsetFromParentLocation; // offset result of location to owner's one. Please, note
                                                // that this is not automatically the same as the owner's
                                                // location for multi-monitor screens.

        // OS specific data
        private readonly NativeInterop.ImageHandle mBitmap; // low-level bitmap

        /// <summary>
        /// Order: own resources, then the Form base, then mBitmap last; the nested finally blocks
        /// still release mBitmap if an earlier step throws. The finalizer path leaves mBitmap
        /// alone.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool A_0)
        {
            if (A_0)
            {
                try
                {
                    // release resources of this form
                    this.ReleaseResources();

                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        mBitmap.Dispose();
                    }
                }
            }
            else
            {
                // call base
                base.Dispose(false);
            }
        }
    }
}
