/*
 * Plain holder for a password, a username token, a password token and a display name, all public
 * fields set by the constructor.
 */
namespace bc
{
    class Credentials_t
    {
        public string mPassword;
        public string mUsernameToken;
        public string mPasswordToken;
        public string mDisplayName;

        public Credentials_t(string aPassword, string aUsernameToken, string aPasswordToken, string aDisplayName)
        {
            mPassword = aPassword;
            mUsernameToken = aUsernameToken;
            mPasswordToken = aPasswordToken;
            mDisplayName = aDisplayName;
        }

        /// <summary>
        /// Leaves every field null, so readers must handle a missing value.
        /// </summary>
        public Credentials_t()
        {
            mPassword = null;
            mUsernameToken = null;
            mPasswordToken = null;
            mDisplayName = null;
        }
    }
}
