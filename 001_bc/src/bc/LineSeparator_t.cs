/*
 * A double-buffered panel that paints one dark gray line across its vertical middle, and passes
 * itself to the application's ExpandDoubleBufferContextMaximumSize on each resize.
 */
namespace bc {
    using System;
    using System.Windows;
    using System.Windows.Forms;
    using System.Drawing;

    //<summary>
    // A panel that draws a horizontal separator line through its middle
    //</summary>
    internal class LineSeparator_t : Panel {
        #region Constructors
        public LineSeparator_t() {
            try {
                this.DoubleBuffered = true;
                
            } catch {
                base.Dispose(true);
                throw;
            }
        }
        #endregion

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
            base.OnPaint(e);
            Graphics theG = e.Graphics;
            // Integer division picks the row: a height of 5 draws at y = 2, and a height of 1
            // draws at y = 0.
            int middle = this.Height / 2;
            System.Drawing.Point toPoint = new System.Drawing.Point(this.Width, middle);
            System.Drawing.Point fromPoint = new System.Drawing.Point(0, middle);
            theG.DrawLine(Pens.DarkGray, fromPoint, toPoint);
        }

        protected override void OnSizeChanged(EventArgs aArgs) {
            // Runs before base.OnSizeChanged, so before any SizeChanged handler is notified.
            Module1.GetApplication().ExpandDoubleBufferContextMaximumSize(this);
            base.OnSizeChanged(aArgs);
        }
    }
}
