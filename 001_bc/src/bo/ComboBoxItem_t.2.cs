/*
 * Wraps a device so that a combo box lists it by its Name, through ToString.
 */
using bc;

namespace bo
{
    class ComboBoxItem_t
    {
        public DataDevice_t mDataDevice;

        public ComboBoxItem_t(DataDevice_t aDataDevice)
        {
            mDataDevice = aDataDevice;
        }

        public override string ToString()
        {
            return mDataDevice.Name;
        }
    }
}
