/*
 * Defines a combo box item for an activity and a separator item that displays a dashed line.
 */
using System.Runtime.InteropServices;

namespace cy
{
    internal class ActivityComboBoxItem_t
    {
        public bool mIsPredefinedActivity;
        public uint mResourceId;
        public string mResourceString;

        /// <summary>
        /// This constructor always makes a user-entered activity: not predefined, with resource id
        /// 0 and the text as given.
        /// </summary>
        public ActivityComboBoxItem_t(string aResourceString)
        {
            mIsPredefinedActivity = false;
            mResourceId = 0U;
            mResourceString = aResourceString;
        }

        public bool IsPredefinedActivity
        {
            // The bool is marshaled as one byte when returned to native callers.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool ret_ = mIsPredefinedActivity;
                return ret_;
            }
        }

        public uint ResourceId()
        {
            uint ret_ = mResourceId;
            return ret_;
        }

        public override string ToString()
        {
            string ret_ = mResourceString;
            return ret_;
        }
    }

    internal class ComboBoxSeparator_t
    {
        public ComboBoxSeparator_t()
        {
        }

        public override string ToString()
        {
            // The dashes are the whole item; the separator carries no data.
            string ret_ = "----------------------------------------";
            return ret_;
        }
    }
}
