/*
 * Records a tool strip together with a position and a visibility flag, and sorts such records row
 * by row: by Y first, then by X.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace de
{
    class ToolBarItem_t : IComparable<ToolBarItem_t>
    {
        private ToolStrip mToolStrip;
        private Point mPosition;
        private bool mVisible;

        public ToolBarItem_t(ToolStrip aToolStrip, Point aPosition, bool aVisible)
        {
            mToolStrip = aToolStrip;
            mPosition = aPosition;
            mVisible = aVisible;
        }

        /// <summary>
        /// Example: (50,0) sorts before (0,25) because its Y of 0 is less than 25, and (0,25) sorts
        /// before (50,25) because X breaks the tie. When two positions are identical, the order
        /// falls back to comparing the strips' Name strings, so each strip needs a non-null Name.
        /// </summary>
        public virtual int CompareTo(ToolBarItem_t aOther)
        {
            int result;
            if (mPosition == aOther.mPosition)
            {
                result = mToolStrip.Name.CompareTo(aOther.mToolStrip.Name);
            }
            else if ((mPosition.Y != aOther.mPosition.Y))
            {
                if ((mPosition.Y < aOther.mPosition.Y))
                {
                    result = -1;
                }
                else if ((mPosition.Y > aOther.mPosition.Y))
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }
            }
            else if ((mPosition.X < aOther.mPosition.X))
            {
                result = -1;
            }
            else if ((mPosition.X > aOther.mPosition.X))
            {
                result = 1;
            }
            else
            {
                result = 0;
            }
            return result;
        }

        #region Accessors

        public ToolStrip ToolStrip
        {
            get
            {
                return this.mToolStrip;
            }
        }

        public Point Position
        {
            get
            {
                return this.mPosition;
            }
        }

        public bool Visible
        {
            get
            {
                return this.mVisible;
            }
        }
        #endregion

    }

}
