/*
 * Extends the splitter button so callers can reach its picture box and restyle it directly, and
 * adds a tooltip that is released when the control is disposed.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
    partial class MapSplitterButton_t : SplitterButton_t
    {
        private ToolTip mToolTip;

        /// <summary>
        /// Gets the underlying picture box that defines the actual splitter button so that it can be visually altered.
        /// </summary>
        public PictureBox SplitterButton
        {
            get { return mPicBox; }
        }

        /// <summary>
        /// The field is nulled after disposal, so a repeated call does nothing.
        /// </summary>
        private void ReleaseResources()
        {
            if (mToolTip != null)
            {
                mToolTip.Dispose();
                mToolTip = null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(
            [MarshalAs(UnmanagedType.U1)] 
            bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    // The tooltip is released first, and the finally still hands disposal to the
                    // base class even if that throws.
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
    }
}
