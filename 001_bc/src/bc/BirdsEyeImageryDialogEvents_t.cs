/*
 * Relays BirdsEye dialog notifications as .NET events. Each public On method calls a matching
 * protected raise_ method. That method invokes the event's subscribers only when there are any, so
 * raising an event nobody listens to is a no-op. Several events share the parameterless
 * MesssageReceived_t delegate. Others pass along tile-count status, overlay size strings, an
 * overlay name, a credit consumption status or an error text unchanged. Some On method names
 * differ from the event they raise, so match them by the code.
 */
namespace bc
{
    internal class BirdsEyeImageryDialogEvents_t
    {
        /// <summary>
        /// Parameterless, like DownloadStarted, TileMetaDataRecieved,
        /// SubscriptionStatusRequestReceived and LoginFailed.
        /// </summary>
        public event MesssageReceived_t ProviderMetadataReceived;

        protected void raise_ProviderMetadataReceived()
        {
            // The event field is null while nothing is subscribed, and invoking it then would
            // throw NullReferenceException.
            if (ProviderMetadataReceived != null)
            {
                ProviderMetadataReceived();
            }
        }

        public void OnProviderMetadataReceived()
            => raise_ProviderMetadataReceived();

        public event DownloadLimitsChanged_t DownloadLimitsChanged;

        protected void raise_DownloadLimitsChanged(gcs.TileCountStatus_t value0)
        {
            if (DownloadLimitsChanged != null)
            {
                // The status is handed to every subscriber unchanged.
                DownloadLimitsChanged(value0);
            }
        }

        public void OnDownloadLimitsChanged(gcs.TileCountStatus_t aBoundingBoxStatus)
            => raise_DownloadLimitsChanged(aBoundingBoxStatus);

        public event EstimateOverlaySizeChanged_t EstimateOverlaySizeChanged;

        protected void raise_EstimateOverlaySizeChanged(string value0, string value1)
        {
            if (EstimateOverlaySizeChanged != null)
            {
                // Order matters: file size comes first and area size second, mapped from the two
                // On method parameters.
                EstimateOverlaySizeChanged(value0, value1);
            }
        }

        public void OnEstimateOverlaySizeChanged(string aOverlayEstimateFileSize, string aOverlayEstimateAreaSize)
            => raise_EstimateOverlaySizeChanged(aOverlayEstimateFileSize, aOverlayEstimateAreaSize);

        public event MesssageReceived_t DownloadStarted;

        protected void raise_DownloadStarted()
        {
            if (DownloadStarted != null)
            {
                DownloadStarted();
            }
        }

        public void OnDownloadStarted()
            => raise_DownloadStarted();

        public event NameChanged_t NameChanged;

        protected void raise_NameChanged(string value0)
        {
            if (NameChanged != null)
            {
                NameChanged(value0);
            }
        }

        public void OnNameChanged(string aOverlayName)
            => raise_NameChanged(aOverlayName);

        public event MesssageReceived_t TileMetaDataRecieved;

        protected void raise_TileMetaDataRecieved()
        {
            if (TileMetaDataRecieved != null)
            {
                TileMetaDataRecieved();
            }
        }

        /// <summary>
        /// Raises the event spelled TileMetaDataRecieved, even though this method is spelled
        /// Received.
        /// </summary>
        public void OnTileMetaDataReceived()
            => raise_TileMetaDataRecieved();

        public event MesssageReceived_t SubscriptionStatusRequestReceived;

        protected void raise_SubscriptionStatusRequestReceived()
        {
            if (SubscriptionStatusRequestReceived != null)
            {
                SubscriptionStatusRequestReceived();
            }
        }

        public void OnSubscriptionStatusRequestReceived()
            => raise_SubscriptionStatusRequestReceived();

        public event ConsumeCreditComplete_t ConsumeCreditComplete;

        protected void raise_ConsumeCreditComplete(gcs.OverlayFactoryClientIntf_t.CreditConsumptionStatus_t value0)
        {
            if (ConsumeCreditComplete != null)
            {
                ConsumeCreditComplete(value0);
            }
        }

        /// <summary>
        /// Raises ConsumeCreditComplete; there is no event named after this method.
        /// </summary>
        public void OnConsumeCreditRecieved(gcs.OverlayFactoryClientIntf_t.CreditConsumptionStatus_t aCreditStatus)
            => raise_ConsumeCreditComplete(aCreditStatus);

        public event MesssageReceived_t LoginFailed;

        protected void raise_LoginFailed()
        {
            if (LoginFailed != null)
            {
                LoginFailed();
            }
        }

        public void OnLoginFailed()
            => raise_LoginFailed();

        public event ErrorOccurred_t ErrorOccurred;

        protected void raise_ErrorOccurred(string value0)
        {
            if (ErrorOccurred != null)
            {
                ErrorOccurred(value0);
            }
        }

        /// <summary>
        /// The error text is forwarded untouched, and null is allowed.
        /// </summary>
        public void OnErrorOccurred(string aError)
            => raise_ErrorOccurred(aError);
        
    }
    
}
