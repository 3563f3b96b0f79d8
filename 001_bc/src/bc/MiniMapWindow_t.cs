/*
 * Hosts a mini map control that fills a child window, and keeps that window inside its parent's
 * client area. Initialize anchors the window and then builds the map display from the current
 * product selection and scale. The enable, disable and shutdown calls pass straight through to the
 * map. While the window has a parent, WndProc clamps each proposed move or resize before Windows
 * applies it. After a user resize, the anchors are chosen again from which side of the parent's
 * midlines the window's right and bottom edges lie.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    partial class MiniMapWindow_t : Form
    {
        private MiniMap_t mMiniMap;

        /// <summary>
        /// The window holds the mini map over its whole client area.
        /// </summary>
        public MiniMapWindow_t()
        {
            mMiniMap = new MiniMap_t();
            mMiniMap.Dock = DockStyle.Fill;
            Controls.Add(mMiniMap);
        }

        //-----------------------------------------------------------------------------
        public unsafe void Initialize()
        {
            // Anchoring runs before the display is created, and it does nothing while the window
            // has no parent.
            AnchorToParent();
            mMiniMap.CreateDisplay(Module1.GetSystemFacade().ProductSelection(), Module1.GetSystemFacade().Scale());
        }

        //-----------------------------------------------------------------------------
        public void DisableDisplay()
        {
            mMiniMap.DisableDisplay();
        }

        //-----------------------------------------------------------------------------
        public void EnableDisplay()
        {
            mMiniMap.EnableDisplay();
        }
        
        //-----------------------------------------------------------------------------
        public void Shutdown()
        {
            mMiniMap.Shutdown();
        }

        #region Form Overrides

        //-----------------------------------------------------------------------------
        protected override void OnResizeBegin(EventArgs e)
        {
            // The window stays pinned to the top-left while the user moves or resizes it, and
            // OnResizeEnd chooses the real anchors again once that stops.
            this.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left);
            base.OnResizeBegin(e);
        }

        //-----------------------------------------------------------------------------
        protected override void OnResizeEnd(EventArgs e)
        {
            AnchorToParent();
            base.OnResizeEnd(e);
        }

        //-----------------------------------------------------------------------------
        protected unsafe override void WndProc(ref Message aMessage)
        {
            const Int32 WM_WINDOWPOSCHANGING = 0x0046;

            if (this.Parent != null)
            {
                if (aMessage.Msg == WM_WINDOWPOSCHANGING)
                {
                    // The WINDOWPOS that the message points to is edited in place, and because
                    // base.WndProc runs afterwards, Windows uses the clamped values. The size is
                    // capped first so the shifts below can fit it. For example, with a parent
                    // client width of 800, a proposed x of 700 and a cx of 200, cx stays 200; 900
                    // exceeds 800, so x becomes 600.
                    tagWINDOWPOS* pos;
                    unchecked {
                        pos = (tagWINDOWPOS *) aMessage.LParam.ToPointer();
                    }
                    Rectangle rc = this.Parent.ClientRectangle;
                    pos->cx = Math.Min (pos->cx, rc.Width);

                    rc = this.Parent.ClientRectangle;
                    pos->cy = Math.Min (pos->cy, rc.Height);

                    // Negative positions are pulled to 0 before the right and bottom checks, so a
                    // window no larger than the client area ends up fully inside it.
                    pos->x = Math.Max (pos->x, 0);
                    pos->y = Math.Max (pos->y, 0);

                    rc = this.Parent.ClientRectangle;
                    if((pos->cx + pos->x) > rc.Right)
                    {
                        rc = this.Parent.ClientRectangle;
                        pos->x = rc.Right - pos->cx;
                    }

                    rc = this.Parent.ClientRectangle;
                    if ((pos->cy + pos->y) > rc.Bottom)
                    {
                        rc = this.Parent.ClientRectangle;
                        pos->y = rc.Bottom - pos->cy;
                    }
                }
            }
            base.WndProc(ref aMessage);
        }

        //-----------------------------------------------------------------------------
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(
            [MarshalAs(UnmanagedType.U1)] 
            bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    base.Dispose(aDisposing);
                }
            }
            else
            {
                base.Dispose(aDisposing);
            }
        }

        #endregion

        //-----------------------------------------------------------------------------
        void ReleaseResources()
        {
            if (mMiniMap != null)
            {
                mMiniMap.Dispose();
                mMiniMap = null;
            }
        }

        //-----------------------------------------------------------------------------
        void AnchorToParent()
        {
            if (this.Parent != null)
            {
                // Set the x portion of the anchor
                Rectangle parentRc = this.Parent.ClientRectangle;
                // With a parent client width of 800, midwayX is 400. A window whose right edge is
                // at 350 anchors Left, and one at 450 anchors Right. The same test on the bottom
                // edge picks Top or Bottom.
                int midwayX = (parentRc.Width / 2) + parentRc.Left;
                AnchorStyles anchor = this.Right < midwayX ? AnchorStyles.Left : AnchorStyles.Right;

                // Set the y portion of the anchor
                parentRc = this.Parent.ClientRectangle;
                int midwayY = (parentRc.Height / 2) + parentRc.Top;
                anchor = anchor | (this.Bottom < midwayY ? AnchorStyles.Top : AnchorStyles.Bottom);

                this.Anchor = anchor;
            }
        }
    }
}
