namespace RichClientExperience {
    /// <summary>
    /// A user manual that belongs to a listed device (DeviceInfo_t.Manuals).
    /// </summary>
    public class UserManual_t {
    }
}
