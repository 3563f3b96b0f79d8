/*
 * Holds one activity entry for a combo box. The list shows the text returned by ToString, which is
 * mResourceString.
 */
using System;
using rsrc;
using Vit.Rsrc;

namespace bf
{
    class ActivityComboBoxItem_t
    {
        public bool   mIsPredefinedActivity;
        public uint   mResourceId;
        public string mResourceString;
    
        /// <summary>
        /// Builds a custom entry that is not predefined and has resource id 0. Because the fields
        /// are public, other code sets them directly to mark a predefined entry.
        /// </summary>
        public ActivityComboBoxItem_t( string aResourceString )
        {
            mIsPredefinedActivity = false;
            mResourceId           = 0;
            mResourceString       = aResourceString;
        }

        public bool IsPredefinedActivity
        {
            get
            {
                return mIsPredefinedActivity;
            }
        }

        public uint ResourceId( )
        {
            return( mResourceId );
        }

        public override String ToString( )
        {
            return mResourceString;
        }
    }
}
