namespace BaseCamp.Infrastructure.Common
{
    /// <summary>
    /// Subkey paths carry no hive prefix; the caller picks the hive. Renaming any string here stops
    /// existing stored values from being found.
    /// </summary>
    public static class RegistryConstants
    {
        public const string REGISTRY_KEY_DEVST = @"Software\Dorleren\Devst";
        public const string REGISTRY_KEY_DEVST_SETTINGS = @"Software\Dorleren\Devst\Settings";
        public const string REGISTRY_KEY_DORLEREN = @"Software\Dorleren";
        public const string REGISTRY_KEY_MAPSETTINGS = @"Software\Dorleren\MapPanel\Settings";

        /// <summary>
        /// Names of single values, as distinct from the subkey paths above.
        /// </summary>
        public const string BACKUP_DIR = @"BackupDir";
        public const string COMMUSBSTOP = @"CommUSBStop";
        public const string DEFAULT_IMPORT_DIR = @"DefaultImportDir";
        public const string DEVICE_ID = @"DeviceID";
        public const string DEVICE_LANGUAGE = @"DeviceLanguage";
        public const string MASS_STORAGE_PATH = @"MassStoragePath";
        public const string MODEL_BASENAME = @"ModelBaseName";
        public const string PRODUCT_ID = @"ProductID";
        public const string PRODUCT_NAME = @"ProductName";

        /// <summary>
        /// Is set once when some program is "on duty". 
        /// </summary>
        public const string POWEREX = @"POWEREX";
    }
}
