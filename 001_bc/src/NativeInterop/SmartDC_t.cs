/*
 * Takes a device context from a Graphics object, keeps it with that Graphics, and hands it out as
 * a native HDC pointer for GDI calls. GDI+ allows no drawing through a Graphics while its HDC is
 * out, so this suits a using block.
 */
using System;
using System.Drawing;

namespace NativeInterop {
    // Gets temporary Hdc that will automatically release
    internal partial class SmartDC_t : System.IDisposable {

        private Graphics mGraphics;
        private IntPtr mHdc;

        /// <summary>
        /// Private, so no code outside the class can copy a holder and share its device context.
        /// </summary>
        private SmartDC_t( SmartDC_t aSource ) {

        }

        public SmartDC_t(Graphics aGraphics) {
            mGraphics = aGraphics;
            IntPtr hdc = aGraphics.GetHdc();
            mHdc = hdc;
        }

        public unsafe HDC__* Hdc {
            get { return ((HDC__*) mHdc.ToPointer()); }
        }

        #region IDisposable Members

        protected virtual void Dispose( bool disposing ) {
                if( disposing ) {
                    this.ReleaseResources(  );
                }
            }

        public void Dispose() {
                this.Dispose( true );
                GC.SuppressFinalize( this );
            }

        #endregion

        private SmartDC_t op_Assign(SmartDC_t A_0) {
                return this;
            }
    }
}
