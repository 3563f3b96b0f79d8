/*
 * Hosts one WizardControl_t page at a time inside the designer-built layout, and exposes the
 * banner, header, buttons and tooltip to callers through the wizard interface properties. Display
 * swaps a page in, and closing the form detaches it. A minimize system command sends the dialog to
 * the minimized-form tray with MinimizeImage instead of minimizing it normally.
 */
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace bc {
    partial class SizableWizardDialog_t : BaseAppForm_t, WizardDialogIntf_t {

        #region "Member Variables"

        private Image mMinimizeImage = null;

        #endregion

        #region "Constructors and Destructors"

        private void ReleaseResources() {
            if (components != null) {
                components.Dispose();
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing) {
            // Components are disposed only when disposing is true. base.Dispose runs on both
            // paths, and the finally makes it run even if releasing components throws.
            if (disposing) {
                try {
                    ReleaseResources();
                }
                finally {
                    base.Dispose(disposing);
                }
            }
            else {
                base.Dispose(disposing);
            }
        }

        #endregion

        #region "Other Methods and Properties"

        /// <summary>
        /// DisplayContent runs before the page is placed in mControlLayout, so the page fills its
        /// content while detached. Clear removes whatever occupied the layout before the page is
        /// added at cell 0,0.
        /// </summary>
        public void Display(WizardControl_t aControl, object aObject) {
            mControl = aControl;
            aControl.Dock = DockStyle.Fill;
            mControl.DisplayContent(aObject);
            mControlLayout.Controls.Clear();
            mControlLayout.Controls.Add(mControl, 0, 0);
            mControl.Focus();
        }

        public virtual void SetBannerImage(Image aBackground, Image aLogo) {
            mBannerLayout.BackgroundImage = aBackground;
            mBannerLogo.Image = aLogo;
        }

        public virtual Label HeaderLbl {
            get { return mHeaderLabel; }
        }

        public virtual Button BackBtn {
            get { return mBackButton; }
        }

        public virtual Button CloseBtn {
            get { return mCloseButton; }
        }

        public virtual Button NextBtn {
            get { return mNextButton; }
        }

        public virtual Button OptionBtn {
            get { return mOptionButton; }
        }

        public virtual ToolTip ToolTip {
            get { return mToolTip; }
        }

        public Image MinimizeImage {
            set { mMinimizeImage = value; }
            get { return mMinimizeImage; }
        }

        protected override void OnFormClosed(FormClosedEventArgs e) {
            // Detaches the page so the closed form no longer holds a reference to it.
            mControlLayout.Controls.Clear();
            mControl = null;
            base.OnFormClosed(e);
        }

        #endregion

        #region "WIN Message Handling"

        protected override void WndProc(ref Message aMessage) {
            const Int32 WM_SYSCOMMAND = 0x0112;
            const Int32 SC_MINIMIZE = 0xf020;
            // WM_SYSCOMMAND with SC_MINIMIZE is consumed without calling base, so the window never
            // goes through a normal minimize. Every other message reaches base.WndProc.
            if (aMessage.Msg == WM_SYSCOMMAND) {
                Int32 wParam = aMessage.WParam.ToInt32();
                if (wParam == SC_MINIMIZE) {
                    Module1.GetMinimizedFormTray().MoveToTray(this, String.Empty, MinimizeImage);
                    return;
                }
            }
            base.WndProc(ref aMessage);
        }

        #endregion

    }
}
