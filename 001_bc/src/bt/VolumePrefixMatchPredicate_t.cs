/*
 * Builds a Predicate, through Create and a drive letter, that matches devices whose volume prefix
 * equals the stored prefix, ignoring case.
 */
using System;

namespace bt
{
    partial class VolumePrefixMatchPredicate_t
    {
        public string mVolumePrefix;

        public bool Match(bc.Device_t aDevice)
        {
            // Devices reporting no volume prefix never match, and VolumePrefix() is not called on
            // them.
            if (aDevice.HasVolumePrefix()) return aDevice.VolumePrefix().Equals(mVolumePrefix, StringComparison.CurrentCultureIgnoreCase);
            return false;
        }
        
        public static Predicate<bc.Device_t> Create(char aDriveLetter)
        {
            Predicate<bc.Device_t> p = new Predicate<bc.Device_t>(new VolumePrefixMatchPredicate_t(aDriveLetter).Match);
            return p;
        }

    } // VolumePrefixMatchPredicate_t
} // bt
