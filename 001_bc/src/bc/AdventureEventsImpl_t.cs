/*
 * Turns calls from the adventure layer into .NET events: each public On... method passes its
 * arguments unchanged to a protected virtual raise_ method, which invokes the matching event. A
 * raise_ method called while the event has no subscribers does nothing, so an On... call before
 * anyone subscribes is simply lost.
 */
namespace bc
{
    class AdventureEventsImpl_t : AdventureEvents_t
    {
        public virtual event AdventureEventHandler_t AdventurePublishStateChanged;

        /// <summary>
        /// Overriding a raise_ method in a subclass changes how every matching On... call is
        /// delivered.
        /// </summary>
        protected virtual unsafe void raise_AdventurePublishStateChanged(Standard.NativeOverlayId* value0) { if (AdventurePublishStateChanged != null) AdventurePublishStateChanged(value0); }


        public virtual event AdventureMetadataEventHandler_t AdventureMetadataUpdated;

        protected virtual unsafe void raise_AdventureMetadataUpdated(adv.Adventure_t* value0, adv.MetadataType_t value1) { if (AdventureMetadataUpdated != null) AdventureMetadataUpdated(value0, value1); }


        public virtual event AdvnetureDownloadEventHandler_t AdventureDownloadCompleted;

        protected virtual unsafe void raise_AdventureDownloadCompleted(Standard.NativeOverlayId* value0) { if (AdventureDownloadCompleted != null) AdventureDownloadCompleted(value0); }


        /// <summary>
        /// Uses the same delegate type as AdventureDownloadCompleted, so one handler can subscribe
        /// to both; only the event it arrives through tells success from failure.
        /// </summary>
        public virtual event AdvnetureDownloadEventHandler_t AdventureDownloadFailed;

        protected virtual unsafe void raise_AdventureDownloadFailed(Standard.NativeOverlayId* value0) { if (AdventureDownloadFailed != null) AdventureDownloadFailed(value0); }


        public unsafe void OnAdventurePublishStateUpdated(Standard.NativeOverlayId* aId)
        {
            raise_AdventurePublishStateChanged(aId);
        }

        /// <summary>
        /// Both arguments reach subscribers unchanged and in the same order.
        /// </summary>
        public unsafe void OnAdventureMetadataUpdated(adv.Adventure_t* aAdventure, adv.MetadataType_t aMetaDataType)
        {
            raise_AdventureMetadataUpdated(aAdventure, aMetaDataType);
        }

        public unsafe void OnAdventureDownloadCompleted(Standard.NativeOverlayId* aId)
        {
            raise_AdventureDownloadCompleted(aId);
        }

        public unsafe void OnAdventureDownloadFailed(Standard.NativeOverlayId* aId)
        {
            raise_AdventureDownloadFailed(aId);
        }
    }
}
