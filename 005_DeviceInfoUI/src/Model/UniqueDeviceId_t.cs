using System;
using GalaSoft.MvvmLight;

namespace DeviceInfoUI.Model {
    /// <summary>
    /// Unique device ID class to uniquely identify Internally, Volume and Card backup devices
    /// </summary>
    public class UniqueDeviceId_t : ObservableObject {
        // Property name for the DeviceId property
        public const string DeviceIdPropertyName = "DeviceId";
        // Property name for the volume prefix property
        public const string VolumePrefixPropertyName = "VolumePrefix";
        // Property name for the card ID property
        public const string CardIdPropertyName = "CardId";

        // Internal device ID storage
        private uint? mDeviceId = null;
        // Internal volume name storage
        private string mVolumePrefix = string.Empty;
        // Card ID storage
        private string mCardId = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        public UniqueDeviceId_t() {
        }

        /// <summary>
        /// The unique device ID property
        /// </summary>
        public uint? DeviceId {
            get {
                return mDeviceId;
            }

            set {
                Set(DeviceIdPropertyName, ref mDeviceId, value);
            }
        }

        /// <summary>
        /// The volume prefix property
        /// </summary>
        public string VolumePrefix {
            get {
                return mVolumePrefix;
            }

            set {
                Set(VolumePrefixPropertyName, ref mVolumePrefix, value);
            }
        }

        /// <summary>
        /// The card ID property
        /// </summary>
        public string CardId {
            get {
                return mCardId;
            }

            set {
                Set(CardIdPropertyName, ref mCardId, value);
            }
        }

        /// <summary>
        /// Overriden equals operator
        /// </summary>
        /// <param name="obj">The object deing compared against</param>
        /// <returns>Whether or not the objerct pass in is equal to the current one</returns>
        public override bool Equals( Object aObj ) {
            UniqueDeviceId_t lOtherId = aObj as UniqueDeviceId_t;

            if (null != lOtherId) {
                // Two absent device IDs count as equal; one absent and one present leave this
                // false.
                bool lIsSameDeviceId = (!mDeviceId.HasValue && !lOtherId.mDeviceId.HasValue);
                if (mDeviceId.HasValue && lOtherId.mDeviceId.HasValue) {
                    lIsSameDeviceId = (mDeviceId.Value == lOtherId.mDeviceId.Value);
                }

                // Volume prefix and card ID are compared ordinally and case-sensitively; both
                // start as empty strings, so a null assigned later throws here on this side.
                bool lIsSameVolumePrefix = mVolumePrefix.Equals(lOtherId.mVolumePrefix);
                bool lIsSameCardId = mCardId.Equals(lOtherId.mCardId);

                return (lIsSameDeviceId && lIsSameVolumePrefix && lIsSameCardId);
            } else {
                return false;
            }
        }

        /// <summary>
        /// Gets the hashcode for the object
        /// </summary>
        /// <returns>The hashcode for the object</returns>
        public override int GetHashCode() {
            // Combines the same three fields Equals uses, so equal IDs hash alike. The fields are
            // mutable, so an ID used as a dictionary key must not change afterwards.
            int lHashCode = 27;
            unchecked { // allow overflow
                // A null uint? hashes to 0.
                lHashCode = lHashCode * 13 + mDeviceId.GetHashCode();
                lHashCode = lHashCode * 13 + mVolumePrefix.GetHashCode();
                lHashCode = lHashCode * 13 + mCardId.GetHashCode();
            }
            return lHashCode;
        }
    }
}
