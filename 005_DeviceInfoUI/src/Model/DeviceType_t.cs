namespace RichClientExperience {
    /// <summary>
    /// The kind of device that the device information window lists; a new entry is removable
    /// media until told otherwise.
    /// </summary>
    public enum DeviceType_t {
        Removable
    }
}
