/*
 * Gives a LoranStationItem a display name. ToString and Name both use the string part, so a combo
 * box holding these items lists them by that name.
 */
using geo;

namespace NativeInterop
{
    class NamedStationItem : LoranStationItem
    {
        public NamedStationItem(string aFirst, LoranStationType_t aSecond)
            : base(aFirst, aSecond)
        {
        }

        public override string ToString()
        {
            return mFirst;
        }

        public string Name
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
    }
}
