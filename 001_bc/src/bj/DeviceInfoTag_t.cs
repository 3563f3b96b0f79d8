/*
 * Holds a device name and a display id, both fixed at construction and exposed through read-only
 * properties. ToString returns only the name, so wherever the object is shown as text the id stays
 * hidden. The id can still be read back through DisplayId.
 */
using System.Windows.Forms;

namespace bj
{
    class DeviceInfoTag_t
    {
        #region -------------------------------- Private Data --------------------------------
        private string mDeviceName;
        private string mDisplayId;
        #endregion ----------------------------- Private Data ---------------------------------

        #region -------------------------------- Public Methods------------------------------
        /// <summary>
        /// Both arguments are stored as given with no null check, so a null name makes ToString
        /// return null.
        /// </summary>
        public DeviceInfoTag_t(string aDeviceName, string aDisplayId)
        {
            mDeviceName = aDeviceName;
            mDisplayId = aDisplayId;
        }

        public override string ToString()
        {
            return mDeviceName;
        }
        #endregion ----------------------------- Public Methods -------------------------------

        #region -------------------------------- Public Properties ---------------------------
        public string DeviceName
        {
            get
            {
                return mDeviceName;
            }
        }
        public string DisplayId
        {
            get
            {
                return mDisplayId;
            }
        }
        #endregion ----------------------------- Public Properties ----------------------------
    }
}
