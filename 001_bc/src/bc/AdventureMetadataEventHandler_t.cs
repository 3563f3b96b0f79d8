/*
 * Declares two unsafe callbacks: one takes a native overlay id pointer, and the other takes an
 * adventure pointer plus a metadata type. It also declares an interface that exposes four events
 * through them.
 */
namespace bc
{
	#region Public Events

	internal unsafe delegate void AdventureEventHandler_t(Standard.NativeOverlayId *aId);

	internal unsafe delegate void AdventureMetadataEventHandler_t(adv.Adventure_t *aAdventure, adv.MetadataType_t aMetaDataType);

	internal interface AdventureEvents_t
	{
		event AdventureEventHandler_t AdventurePublishStateChanged;
		event AdventureMetadataEventHandler_t AdventureMetadataUpdated;
		/// <summary>
		/// Both download events share one delegate type, which passes only the overlay id pointer.
		/// </summary>
		event AdvnetureDownloadEventHandler_t AdventureDownloadCompleted;
		event AdvnetureDownloadEventHandler_t AdventureDownloadFailed;
	}
	#endregion
}
