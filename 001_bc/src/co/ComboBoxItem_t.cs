/*
 * Wraps a DataDevice_t for a combo box, which shows each item through ToString, so the list
 * displays device names. A null device makes ToString throw.
 */
using System;

namespace co
{
    class ComboBoxItem_t
    {
        public bc.DataDevice_t mDataDevice;

        public ComboBoxItem_t(bc.DataDevice_t aDataDevice)
        {
            mDataDevice = aDataDevice;
        }

        #region methods overriden from Object

        public override string ToString()
        {
            return mDataDevice.Name;
        }

        #endregion
    }
}
