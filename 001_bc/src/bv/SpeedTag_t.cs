/*
 * Holds a speed multiplier and shows it through the "x Multiplier" resource format, with the
 * multiplier as its argument.
 */
using System.Text;

namespace bv
{
   class SpeedTag_t
   {
      private double mMultiplier;

      public SpeedTag_t(double aMultiplier)
      {
         mMultiplier = aMultiplier;
      }

      public double Multiplier
      {
         get { return mMultiplier; }
      }

      public override string ToString()
      {
         return string.Format(Module1.GetResourceManager().GetString("x Multiplier"), mMultiplier);
      }
   }
}
