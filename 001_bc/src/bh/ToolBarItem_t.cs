/*
 * Records a tool strip with a position and a visibility flag, and orders these records row by row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace bh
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
   /// Y is compared first and X only on equal Y. For example, (50,0) sorts before (0,25) because
   /// its Y is smaller. Only identical positions fall back to comparing the tool strip names.
   /// </summary>
   public virtual int CompareTo(ToolBarItem_t aOther)
   {
   if (mPosition ==  aOther.mPosition)
      return mToolStrip.Name.CompareTo(aOther.mToolStrip.Name);
   if (mPosition.Y != aOther.mPosition.Y)
      {
   if (mPosition.Y < aOther.mPosition.Y)
         return -1;
   if (mPosition.Y > aOther.mPosition.Y)
         return 1;
   return 0;
      }
   if (mPosition.X < aOther.mPosition.X)
      return -1;
   if (mPosition.X > aOther.mPosition.X)
      return 1;
   return 0;
   }
   public ToolStrip ToolStrip
   {
   get {
      return mToolStrip;
      }
   }
   public Point Position
   {
   get {
      return mPosition;
      }
   }
   public bool Visible
   {
   get {
      return mVisible;
      }
   }
   }
}
