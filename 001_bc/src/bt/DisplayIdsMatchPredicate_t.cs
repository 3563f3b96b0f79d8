/*
 * Builds a Predicate over devices that matches when a device's DisplayId equals the stored id,
 * ignoring case under the current culture; Create binds Match on a new instance.
 */
using System;

namespace bt
{
    class DisplayIdsMatchPredicate_t
    {
        public string mDisplayId;

        public DisplayIdsMatchPredicate_t(string aDisplayId)
        {
            mDisplayId = aDisplayId;
        }

        public bool Match(bc.Device_t aDevice)
        {
            return aDevice.DisplayId.Equals(mDisplayId, StringComparison.CurrentCultureIgnoreCase);
        }

        public static Predicate<bc.Device_t> Create(string aDisplayId)
        {
            Predicate<bc.Device_t> p = new Predicate<bc.Device_t>(new DisplayIdsMatchPredicate_t(aDisplayId).Match);
            return p;
        }

    } // DisplayIdsMatchPredicate_t
} // bt
