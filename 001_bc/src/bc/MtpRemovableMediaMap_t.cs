/*
 * A map device for removable MTP media that exposes read-only PnpId and StorageId strings. Its
 * Dispose override passes both the managed and the native path on to MapDevice_t.
 */
using System;

namespace bc
{
    /// <summary>
    /// Nothing here assigns the three fields, so they keep their defaults unless set elsewhere in
    /// the class.
    /// </summary>
    internal class MtpRemovableMediaMap_t : MapDevice_t
    {
        public String PnpId
        {
            get { return mPnpId; }
        }

        public String StorageId
        {
            get { return mStorageId; }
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
        Boolean mInvalidDorlerenDeviceXML;
    }
}
