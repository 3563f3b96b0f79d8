/*
 * A removable-media type for MTP storage. It exposes read-only PnpId and StorageId, reports the
 * device type as deviceMtp, and answers the write-protect check with a fixed true. Its Dispose
 * override defers entirely to RemovableMedia_t.
 */
using System;
using System.Windows.Forms;

namespace bc
{
    internal class MtpRemovableMedia_t : RemovableMedia_t
    {
        public String PnpId
        {
            get { return mPnpId; }
        }

        public String StorageId
        {
            get { return mStorageId; }
        }

        public override gdx.DeviceType_t DeviceType()
        {
            return gdx.DeviceType_t.deviceMtp;
        }

        /// <summary>
        /// Returns true without querying the device, so every instance gives the same answer.
        /// </summary>
        protected override Boolean CheckWriteProtect()
        {
            return true;
        }

        protected override void Dispose( Boolean disposing )
        {
            if ( disposing )
            {
                try
                {

                }
                finally
                {
                    base.Dispose( disposing );
                }
            }
            else
            {
                base.Dispose( disposing );
            }
        }

        String mPnpId;
        String mStorageId;
    }
}
