/*
 * Wraps shutdown of the user database. Shutdown reads no instance state and fetches the manager
 * from Module1 when it is called.
 */
namespace bc
{
    internal class DeviceUpdatesDbManager_t
    {
        public const string scDefaultString = "None";

        public DeviceUpdatesDbManager_t()
        {
        }

        public unsafe void Shutdown()
        {
            sql.DBManager_t* a = (sql.DBManager_t*)Module1.GetUserDBManager();
            Module1.ShutdownDatabase(a);
        }
    }
}
