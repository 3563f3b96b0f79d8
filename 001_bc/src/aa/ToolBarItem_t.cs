/*
 * Holds one tool strip together with a stored position and visibility flag, and orders these
 * records by position so a list of them can be sorted.
 */
namespace aa {
    using System;
    using System.Windows.Forms;
    using System.Drawing;

    internal class ToolBarItem_t : System.IComparable<ToolBarItem_t> {
        private ToolStrip mToolStrip;
        private Point mPosition;
        private bool mVisible;

        public ToolBarItem_t(ToolStrip aToolStrip, Point aPosition, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool aVisible) {
            mToolStrip = aToolStrip;
            mPosition = aPosition;
            mVisible = aVisible;
        }
        /// <summary>
        /// Compares by row first, then by column. A lower Y sorts earlier, and X decides only when
        /// Y matches, so (10,5) comes before (3,8) because 5 &lt; 8. Records at the same position
        /// fall back to the tool strip names, so two strips stacked at one point still get a fixed
        /// order.
        /// </summary>
        public virtual int CompareTo(ToolBarItem_t aOther) {
            if(mPosition == aOther.mPosition) {
                return mToolStrip.Name.CompareTo(aOther.mToolStrip.Name);
            }
            else if(mPosition.Y != aOther.mPosition.Y) {
                if(mPosition.Y < aOther.mPosition.Y) {
                    return -1;
                }
                else if(mPosition.Y > aOther.mPosition.Y) {
                    return 1;
                }
            }
            else {
                if(mPosition.X < aOther.mPosition.X) {
                    return -1;
                }
                else if(mPosition.X > aOther.mPosition.X) {
                    return 1;
                }
            }
            return 0;
        }
        public System.Windows.Forms.ToolStrip ToolStrip {
            get {
                return mToolStrip;
            }
        }
        public System.Drawing.Point Position {
            get {
                return mPosition;
            }
        }
        public bool Visible {
            [return:global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return mVisible;
            }
        }
    }
}
