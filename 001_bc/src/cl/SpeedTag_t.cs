/*
 * Pairs a speed multiplier with its display text.
 */
using System.Text;

namespace cl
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
            get
            {
                return mMultiplier;
            }
        }

        public override string ToString()
        {
            // Looks up the localized format string on every call and formats it with the
            // multiplier as its only argument.
            string text = string.Format(Module1.GetResourceManager().GetString("x Multiplier"), mMultiplier);
            return text;
        }

    }


}
