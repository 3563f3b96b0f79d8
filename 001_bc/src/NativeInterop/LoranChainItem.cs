/*
 * Pairs a string with a LoranChainType_t value and lets callers read or replace either one through
 * First and Second. The fields are protected, so subclasses such as NamedChainItem reach them
 * directly.
 */
using geo;

namespace NativeInterop
{
    class LoranChainItem
    {
        protected string mFirst;
        protected LoranChainType_t mSecond;

        public LoranChainItem(string aFirst, LoranChainType_t aSecond)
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

        public LoranChainType_t Second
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
