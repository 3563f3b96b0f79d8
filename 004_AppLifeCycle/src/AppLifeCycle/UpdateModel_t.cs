/*
 * Tracks the progress of a software update for a view and routes update events through a static
 * facade. Updates exposes static events and forwards its calls to GetUpdater or GetSettings, and
 * its On methods raise those events. UpdateModel_t subscribes to five of the events when it is
 * built, maps each one to an UpdateStatus value, copies the version and release notes, and raises
 * PromptForSoftwareUpdate when a ready update should be shown. Callers start a cycle with
 * Initialize or StartCheckingForUpdate and must call Dispose to detach from the static events.
 * DeviceUpdateAvailableEventArgs_t carries the details of a device update.
 */
namespace AppLifeCycle {
    

    using System;


    /**
     * \brief The class <c>UpdateModel_t</c> maintains the state of the software update.<br>
     */
    public partial class UpdateModel_t : Common.ObservableObject_t, IDisposable {
        
        /// <summary>
        /// The model follows the results that the update manager reports through Updates.
        /// </summary>
        public UpdateModel_t(string aApplicationName) {
            mApplicationName = aApplicationName;
            // Subscribing to static events makes Updates hold a reference to this instance. The
            // model therefore stays reachable and keeps reacting until Dispose runs
            // ReleaseResources.
            Updates.ApplicationUpdateAvailable += HandleApplicationUpdateAvailable;
            Updates.NoApplicationUpdateAvailable += HandleNoApplicationUpdateAvailable;
            Updates.ApplicationUpdateError += HandleApplicationUpdateError;
            Updates.ApplicationUpdateDownloaded += HandleApplicationUpdateDownloaded;
            Updates.ApplicationPreviouslyDownloadedUpdateIsNewest += HandleApplicationUpdateReady;
        }
        
        /// <summary>
        /// Removes the five handlers that the constructor added. Each -= must name the same method
        /// as its +=, or that handler stays attached.
        /// </summary>
        private void ReleaseResources() {
            Updates.ApplicationUpdateAvailable -= HandleApplicationUpdateAvailable;
            Updates.NoApplicationUpdateAvailable -= HandleNoApplicationUpdateAvailable;
            Updates.ApplicationUpdateError -= HandleApplicationUpdateError;
            Updates.ApplicationUpdateDownloaded -= HandleApplicationUpdateDownloaded;
            Updates.ApplicationPreviouslyDownloadedUpdateIsNewest -= HandleApplicationUpdateReady;
        }
        
        
        /// <summary>
        /// Raised with this model as sender and EventArgs.Empty, only from
        /// HandleApplicationUpdateReady, and only when the force, first-prompt or timing rule there
        /// says to prompt.
        /// </summary>
        public event EventHandler PromptForSoftwareUpdate;
        
        public string VersionNumber {
            get {
                return mVersionNumber;
            }
            set {
                Set(VersionNumberPropertyName, ref mVersionNumber, value);
            }
        }
        
        public string ReleaseNotes {
            get {
                return mReleaseNotes;
            }
            set {
                Set(ReleaseNotesPropertyName, ref mReleaseNotes, value);
            }
        }
        
        public Status_t UpdateStatus {
            get {
                return mUpdateStatus;
            }
            set {
                // The dependent notices are raised only when Set returns true, so assigning the
                // current status again raises none of them. The derived properties read
                // mUpdateStatus directly, so without these notices their bindings would not
                // refresh.
                if (Set(UpdateStatusPropertyName, ref mUpdateStatus, value)) {
                    mUpdateStatus = value;
                    RaisePropertyChanged(StatusTextPropertyName);
                    RaisePropertyChanged(IsBusyPropertyName);
                    RaisePropertyChanged(ShowCheckForUpdatesButtonPropertyName);
                    RaisePropertyChanged(ShowInstallButtonPropertyName);
                    // HasStartedDownload becomes true the first time the status reaches
                    // eDownloading, and no status change here clears it. For example, eChecking,
                    // then eDownloading, then eReadyToInstall leaves it true.
                    if ((mUpdateStatus == Status_t.eDownloading)) {
                        Set(HasStartedDownloadPropertyName, ref mHasStartedDownload, true);
                    }
                }
            }
        }
        
        /// <summary>
        /// True only in eCheckFailed, which HandleApplicationUpdateError sets.
        /// </summary>
        public bool ShowCheckForUpdatesButton {
            get {
                return (mUpdateStatus == Status_t.eCheckFailed);
            }
        }
        
        /// <summary>
        /// True only in eReadyToInstall, which is set after a download completes or after a
        /// previously downloaded update is confirmed to be the newest.
        /// </summary>
        public bool ShowInstallButton {
            get {
                return (mUpdateStatus == Status_t.eReadyToInstall);
            }
        }
        
        /// <summary>
        /// True in eChecking and eDownloading. False in every other status, including eUnknown
        /// before the first check.
        /// </summary>
        public bool IsBusy {
            get {
                return ((mUpdateStatus == Status_t.eChecking) 
                            || (mUpdateStatus == Status_t.eDownloading));
                            }
        }
        
        public bool HasStartedDownload {
            get {
                return mHasStartedDownload;
            }
            set {
                Set(HasStartedDownloadPropertyName, ref mHasStartedDownload, value);
            }
        }
        
        /// <summary>
        /// Both branches set eChecking before calling Updates. If a result event fires during that
        /// call, its status is not then overwritten by eChecking. Results arrive through the
        /// subscribed events, not as return values.
        /// </summary>
        public void Initialize() {
            if (Updates.HasPreviouslyDownloadedUpdate()) {
                // have previously downloaded update, so check to see if it is still the newest available
                UpdateStatus = Status_t.eChecking;
                Updates.VerifyPreviouslyDownloadedUpdateIsStillNewest();
            }
            else {
                // nothing previously downloaded, so check for update
                UpdateStatus = Status_t.eChecking;
                Updates.CheckForAndDownloadUpdates();
            }
        }
        
        /// <summary>
        /// Unlike Initialize, this never looks for a previously downloaded update and always starts
        /// a fresh check and download.
        /// </summary>
        public void StartCheckingForUpdate() {
            UpdateStatus = Status_t.eChecking;
            Updates.CheckForAndDownloadUpdates();
        }
        
        /// <summary>
        /// Only the status changes here. The version and release notes keep what
        /// HandleApplicationUpdateAvailable copied in earlier.
        /// </summary>
        private void HandleApplicationUpdateDownloaded(object aSender, EventArgs aArgs) {
            UpdateStatus = Status_t.eReadyToInstall;
        }
        
        /// <summary>
        /// Copies the version and notes, marks the update ready, then applies at most one prompt
        /// rule, in order. For example, with a non-forced update that was never prompted, the flag
        /// and check time are stored and the prompt is raised. Later, with the flag set, it prompts
        /// again only if IsTimeForSoftwareUpdateCheck returns true; otherwise only the status
        /// changes.
        /// </summary>
        private void HandleApplicationUpdateReady(object aSender, EventArgs aArgs) {
            // update ui properties for new update
            String _verNum = Updates.VersionNumber();
            Set(VersionNumberPropertyName, ref mVersionNumber, _verNum);
            String _relNotes = Updates.ReleaseNotes();
            Set(ReleaseNotesPropertyName, ref mReleaseNotes, _relNotes);
            UpdateStatus = Status_t.eReadyToInstall;
            // A forced update prompts every time and records neither the prompted flag nor the
            // check time, so this branch leaves the stored prompt state untouched.
            if (Updates.ShouldForceUpdate()) {
                // this is a forced update, so prompt regardless of previous prompts
                EventArgs _args = EventArgs.Empty;
                // The delegate is copied to a local before the null test. A handler removed on
                // another thread between the test and the call then cannot cause a null reference.
                EventHandler _handler = PromptForSoftwareUpdate;
                if ((_handler != null)) {
                    _handler(this, _args);
                }
            }
            else if (!Updates.HavePromptedForUpdate()) {
                // this is the first time prompting for an update, so prompt for it and record that it has been done
                Updates.SetHavePromptedForUpdate();
                // since prompting for this update, set last check date
                Updates.SetLastSoftwareUpdateCheckTime();
                EventArgs _args = EventArgs.Empty;
                EventHandler _handler = PromptForSoftwareUpdate;
                if ((_handler != null)) {
                    _handler(this, _args);
                }
            }
            else if (Updates.IsTimeForSoftwareUpdateCheck()) {
                // have prompted for update previously so check to see if it's time to prompt again
                // since prompting for this update, set last check date
                Updates.SetLastSoftwareUpdateCheckTime();
                EventArgs _args = EventArgs.Empty;
                EventHandler _handler = PromptForSoftwareUpdate;
                if ((_handler != null)) {
                    _handler(this, _args);
                }
            }
        }
        
        /// <summary>
        /// Copies the version and notes before the status change, so they are in place when the
        /// status notices go out. eDownloading keeps IsBusy true and sets HasStartedDownload.
        /// </summary>
        private void HandleApplicationUpdateAvailable(object aSender, EventArgs aArgs) {
            String _str = Updates.VersionNumber();
            Set(VersionNumberPropertyName, ref mVersionNumber, _str);
            _str = Updates.ReleaseNotes();
            Set(ReleaseNotesPropertyName, ref mReleaseNotes, _str);
            UpdateStatus = Status_t.eDownloading;
        }
        
        /// <summary>
        /// eUpToDate leaves IsBusy false and shows neither button.
        /// </summary>
        private void HandleNoApplicationUpdateAvailable(object aSender, EventArgs aArgs) {
            UpdateStatus = Status_t.eUpToDate;
        }
        
        /// <summary>
        /// Any reported error ends the cycle in eCheckFailed, the only status that shows the
        /// check-for-updates button.
        /// </summary>
        private void HandleApplicationUpdateError(object aSender, EventArgs aArgs) {
            UpdateStatus = Status_t.eCheckFailed;
        }
        
        /// <summary>
        /// Handlers are detached only when the argument is true, as on an explicit Dispose. With
        /// false, nothing is released.
        /// </summary>
        protected virtual void Dispose(bool aDisposing) {
            if (aDisposing) {
                ReleaseResources();
            }
        }
        
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// eUnknown is 0, so it is the status of a new model before Initialize or
        /// StartCheckingForUpdate runs.
        /// </summary>
        public enum Status_t {
            eUnknown = 0,
            
            eChecking = 1,
            
            eUpdateAvailable = 2,
            
            eDownloading = 3,
            
            eUpToDate = 4,
            
            eCheckFailed = 5,
            
            eReadyToInstall = 6,
        }
        
        /// <summary>
        /// These constants hold the exact property names used in change notices. A name that
        /// differs from its property would leave bindings on that property stale.
        /// </summary>
        public const string VersionNumberPropertyName = "VersionNumber";
        
        public const string ReleaseNotesPropertyName = "ReleaseNotes";
        
        public const string UpdateStatusPropertyName = "UpdateStatus";
        
        public const string StatusTextPropertyName = "StatusText";
        
        public const string ShowCheckForUpdatesButtonPropertyName = "ShowCheckForUpdatesButton";
        
        public const string ShowInstallButtonPropertyName = "ShowInstallButton";
        
        public const string IsBusyPropertyName = "IsBusy";
        
        public const string HasStartedDownloadPropertyName = "HasStartedDownload";
        
        private String mVersionNumber;
        
        private String mReleaseNotes;
        
        /// <summary>
        /// mUpdateStatus starts at eUnknown and mHasStartedDownload starts at false, the language
        /// defaults.
        /// </summary>
        private Status_t mUpdateStatus;
        
        private Boolean mHasStartedDownload;
        
        private String mApplicationName;
    }

    /// <summary>
    /// Carries a device update notice. The unit id, version and size are set once in the
    /// constructor and exposed read-only. The size is kept as text, not as a number.
    /// </summary>
    public class DeviceUpdateAvailableEventArgs_t : EventArgs {

        private UInt32 mUnitId;
        
        private String mUpdateVersion;
        
        private String mUpdateSize;
        
        public DeviceUpdateAvailableEventArgs_t(
                    uint aUnitId, 
                    string aUpdateVersion,
                    string aUpdateSize) {
            this.mUnitId = aUnitId;
            this.mUpdateVersion = aUpdateVersion;
            this.mUpdateSize = aUpdateSize;
        }
        
        public uint UnitId {
            get {
                return mUnitId;
            }
        }
        
        public string UpdateVersion {
            get {
                return mUpdateVersion;
            }
        }
        
        public string UpdateSize {
            get {
                return mUpdateSize;
            }
        }
    }
    
    public static partial class Updates
    {

        /// <summary>
        /// These static events keep each subscriber referenced until it unsubscribes. With no
        /// subscriber, the matching On method raises nothing.
        /// </summary>
        public static event EventHandler ApplicationUpdateAvailable;

        public static event EventHandler NoApplicationUpdateAvailable;

        public static event EventHandler ApplicationUpdateError;

        public static event EventHandler ApplicationUpdateDownloaded;

        public static event EventHandler ApplicationPreviouslyDownloadedUpdateIsNewest;

        /// <summary>
        /// This event has its own handler type. UpdateModel_t does not subscribe to it, and
        /// OnDeviceSoftwareUpdateAvailable raises it.
        /// </summary>
        public static event DeviceUpdateAvailableEventHandler_t DeviceUpdateAvailable;

        public static UpdateModel_t Model() {
            return GetUpdater().Model();
        }
        
        /// <summary>
        /// Returns true only when the update info is not optional and the settings do not mark the
        /// update postponed. For example, required and not postponed gives true, while required but
        /// postponed gives false.
        /// </summary>
        public static bool ShouldForceUpdate() {
            if (!IsOptionalUpdate(GetUpdateInfo()) 
                        && !IsUpdatePostponed(GetSettings())) {
                return true;
            }
            return false;
        }
        
        public static bool LaunchInstaller() {
            return GetUpdater().LaunchInstaller();
        }
        
        /// <summary>
        /// The synchronous variant returns its result directly. The async variant below also takes
        /// a device id.
        /// </summary>
        public static bool CheckForDeviceUpdate(
                    String aDeviceName, 
                    String aPartNumber, 
                    int aSoftwareVersion) {
            return GetUpdater().CheckForDeviceUpdate(aDeviceName, aPartNumber, aSoftwareVersion);
        }
        
        public static void CheckForDeviceUpdateAsync(
                    String aDeviceName, 
                    uint aDeviceId, 
                    String aPartNumber, 
                    int aSoftwareVersion) {
            GetUpdater().CheckForDeviceUpdateAsync(aDeviceName, aDeviceId, aPartNumber, aSoftwareVersion);
        }
        
        /// <summary>
        /// Per-device counterparts of the application check-time pair, keyed by device id.
        /// </summary>
        public static bool IsTimeForDeviceSoftwareUpdateCheck(uint aDeviceID) {
            return IsTimeForDeviceCheck(aDeviceID);
        }
        
        public static void SetLastDeviceSoftwareUpdateCheckTime(uint aDeviceID) {
            StoreDeviceCheckTime(GetSettings(), aDeviceID);
        }
        
        public static void UpdateDevice(uint aDeviceID) {
            GetUpdater().UpdateDevice(aDeviceID);
        }
        
        /// <summary>
        /// These internal members serve the state logic of UpdateModel_t and forward to GetUpdater
        /// or GetSettings.
        /// </summary>
        internal static bool HasPreviouslyDownloadedUpdate() {
            return GetUpdater().HasPreviouslyDownloadedUpdate();
        }
        
        internal static void VerifyPreviouslyDownloadedUpdateIsStillNewest() {
            GetUpdater().VerifyPreviouslyDownloadedUpdateIsStillNewest();
        }
        
        internal static void CheckForAndDownloadUpdates() {
            GetUpdater().CheckForAndDownloadUpdates();
        }
        
        internal static bool UpdateIsAvailable() {
            return GetUpdater().UpdateIsAvailable();
        }
        
        internal static bool UpdateIsDownloaded() {
            return GetUpdater().UpdateIsDownloaded();
        }

        internal static bool HavePromptedForUpdate() {
            return GetSettings().SoftwareUpdate.HavePromptedForUpdate;
        }

        /// <summary>
        /// Sets the prompted flag on the update settings, marks them changed and passes them to
        /// SaveSettings. HandleApplicationUpdateReady reads this flag to prompt once before the
        /// timed rule applies.
        /// </summary>
        internal static void SetHavePromptedForUpdate() {
            var _updateSettings = GetSettings().SoftwareUpdate;
            _updateSettings.HavePromptedForUpdate = true;
            _updateSettings.HasChanged = true;
            SaveSettings(_updateSettings);
        }
        
        /// <summary>
        /// Feeds the timed re-prompt rule in HandleApplicationUpdateReady, which calls
        /// SetLastSoftwareUpdateCheckTime each time it prompts under the non-forced rules.
        /// </summary>
        internal static bool IsTimeForSoftwareUpdateCheck() {
            return IsTimeForCheck();
        }
        
        internal static void SetLastSoftwareUpdateCheckTime() {
            StoreCheckTime(GetSettings());
        }
        
        internal static String ReleaseNotes() {
            return GetUpdater().ReleaseNotes();
        }
        
        internal static String VersionNumber() {
            return GetUpdater().VersionNumber();
        }
        
        internal static void OnApplicationUpdateAvailable(object aSender, EventArgs aArgs) {
            // Uses the same local-copy pattern as UpdateModel_t. The event is read once, so the
            // null test and the call use the same delegate.
            EventHandler _handler = ApplicationUpdateAvailable;
            if ((_handler != null)) {
                _handler(aSender, aArgs);
            }
        }
        
        internal static void OnNoApplicationUpdateAvailable(object aSender, EventArgs aArgs) {
            EventHandler _handler = NoApplicationUpdateAvailable;
            if ((_handler != null)) {
                _handler(aSender, aArgs);
            }
        }
        
        internal static void OnApplicationUpdateError(object aSender, EventArgs aArgs) {
            EventHandler _handler = ApplicationUpdateError;
            if ((_handler != null)) {
                _handler(aSender, aArgs);
            }
        }
        
        internal static void OnApplicationUpdateDownloaded(object aSender, EventArgs aArgs) {
            EventHandler _handler = ApplicationUpdateDownloaded;
            if ((_handler != null)) {
                _handler(aSender, aArgs);
            }
        }
        
        internal static void OnApplicationPreviouslyDownloadedUpdateIsNewest(object aSender, EventArgs aArgs) {
            EventHandler _handler = ApplicationPreviouslyDownloadedUpdateIsNewest;
            if ((_handler != null)) {
                _handler(aSender, aArgs);
            }
        }
        
        /// <summary>
        /// Raises DeviceUpdateAvailable with the caller's sender and args passed through as given.
        /// </summary>
        internal static void OnDeviceSoftwareUpdateAvailable(object aSender, DeviceUpdateAvailableEventArgs_t aArgs) {
            DeviceUpdateAvailableEventHandler_t _handler = DeviceUpdateAvailable;
            if ((_handler != null)) {
                _handler(aSender, aArgs);
            }
        }
    }
}
