/*
 * Caches one tag per database display mode, pairing the mode with its engine-supplied name, and
 * answers whether a mode draws a symbol or an image.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
    class DisplayModeTag_t
    {
        private int mEnum;
        private string mText;
        /// <summary>
        /// Created on first use and shared by all callers, keyed by the mode's integer value.
        /// </summary>
        private static Dictionary<int, DisplayModeTag_t> mTagMap;

        unsafe private DisplayModeTag_t(Database.DisplayMode_t aEnum, Standard.NativeString* aText)
        {
            mEnum = (int)aEnum;
            mText = Module1.ToManagedString(aText);
        }

        /// <summary>
        /// The shared tag of a display mode, named by the engine; one tag per mode, so tags compare
        /// by reference.
        /// </summary>
        public static unsafe DisplayModeTag_t DisplayMode(Database.DisplayMode_t aEnum)
        {
            if (mTagMap == null)
            {
                mTagMap = new Dictionary<int, DisplayModeTag_t>();
            }
            DisplayModeTag_t tag;
            if (!mTagMap.TryGetValue((int)aEnum, out tag))
            {
                // The native name is converted once, when the mode is first asked for, and later
                // calls return the cached tag.
                tag = new DisplayModeTag_t(aEnum, Module1.GetDisplayModeName(aEnum));
                mTagMap[(int)aEnum] = tag;
            }
            return tag;
        }

        public Database.DisplayMode_t Enum
        {
            get
            {
                return (Database.DisplayMode_t)mEnum;
            }
        }

        public bool IncludesSymbol
        {
            get
            {
                // Mode values 0, 1, 2 and 5 report a symbol; any other value reports none.
                switch (mEnum)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 5:
                        return true;
                }
                return false;
            }
        }

        public bool IncludesImage
        {
            get
            {
                // Only values 3 and 4 report an image, so no mode reports both, and modes outside
                // both lists report neither.
                switch (mEnum)
                {
                    case 3:
                    case 4:
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The engine's name is the text that list controls show for this tag.
        /// </summary>
        public override string ToString()
        {
            return mText;
        }
    }
}
