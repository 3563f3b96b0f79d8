namespace bc
{
	/// <summary>
	/// A USB GPS that also works as a base station: it follows other units (contacts, with an
	/// extended status for dog collars) and tells the contacts list when they come and go.
	/// </summary>
	internal unsafe partial class BaseStationGps_t : UsbGps_t
	{
		public delegate void ContactsUpdatedHandler_t(Standard.NativeContactList* aAddedContacts, Standard.NativeContactList* aRemovedContacts);

		public event ContactsUpdatedHandler_t ContactsUpdated;

		public override Device_t.Class_t Class
		{
			get { return Device_t.Class_t.eBaseStation; }
		}

		/// <summary>
		/// The contacts carry the extended (dog) status.
		/// </summary>
		public bool HasExtendedStatus
		{
			get { return mHasExtendedStatus; }
		}

		/// <summary>
		/// The contacts the station follows now.
		/// </summary>
		public Standard.NativeContactList* Contacts
		{
			get { return mContacts; }
		}

		/// <summary>
		/// The station's contact list changed: it is kept, and the listeners get the contacts that
		/// came and went.
		/// </summary>
		public void UpdateContacts(Standard.NativeContactList* aContacts, Standard.NativeContactList* aAddedContacts, Standard.NativeContactList* aRemovedContacts)
		{
			mContacts = aContacts;
			ContactsUpdatedHandler_t vHandler = ContactsUpdated;
			if (vHandler != null)
			{
				vHandler(aAddedContacts, aRemovedContacts);
			}
		}

		protected bool mHasExtendedStatus;
		private Standard.NativeContactList* mContacts;
	}
}
