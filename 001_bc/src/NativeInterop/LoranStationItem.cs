/*
 * Pairs a string with a LoranStationType_t value and lets callers read or replace either one
 * through First and Second. The fields are protected, so subclasses such as NamedStationItem reach
 * them directly.
 */
using geo;

namespace NativeInterop
{
    class LoranStationItem
    {
        protected string mFirst;
        protected LoranStationType_t mSecond;

        public LoranStationItem(string aFirst, LoranStationType_t aSecond)
        {
            mFirst = aFirst;
            mSecond = aSecond;
        }

        public string First
        {
            get
            {
                return mFirst;
            }

            set
            {
                mFirst = value;
            }
        }

        public LoranStationType_t Second
        {
            get
            {
                return mSecond;
            }

            set
            {
                mSecond = value;
            }
        }
    }
}
