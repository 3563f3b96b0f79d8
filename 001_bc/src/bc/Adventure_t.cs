using System;
using Standard;

namespace bc
{
	/// <summary>
	/// The display group of one adventure in My Collection: it wraps the native adventure that the
	/// adventure manager owns, and reads its name and metadata from it.
	/// </summary>
	internal class Adventure_t : DisplayGroup_t
	{
		private unsafe adv.Adventure_t* mAdventure;

		public unsafe Adventure_t(adv.Adventure_t* aAdventure)
		{
			mAdventure = aAdventure;
			groupGuid = Guid.NewGuid();
		}

		public unsafe adv.Adventure_t* Adventure
		{
			get { return mAdventure; }
		}

		/// <summary>
		/// The adventure's own data: the store over its database (its main track and the data
		/// the wizard added), which the data list shows while the adventure is selected.
		/// </summary>
		public override unsafe DataStore_t* DataStore
		{
			get { return Module1.GetAdventureDataStore(mAdventure); }
		}

		public override unsafe string Name
		{
			get { return Module1.ToManagedString(Module1.GetMetadataName(&mAdventure->Metadata)); }
		}

		/// <summary>
		/// Removes the files that the adventure keeps on disk (its media); the adventure manager
		/// calls it before the group leaves the display.
		/// </summary>
		public unsafe void CleanupFiles()
		{
			Module1.CleanupAdventureFiles(mAdventure);
		}

		public unsafe bool ValidateName(ref string aMessage)
		{
			return ValidateText(Module1.GetMetadataName(&mAdventure->Metadata), "Please enter a name for the adventure.", ref aMessage);
		}

		public unsafe bool ValidateDescription(ref string aMessage)
		{
			return ValidateText(Module1.GetMetadataDescription(&mAdventure->Metadata), "Please enter a description for the adventure.", ref aMessage);
		}

		public unsafe bool ValidateActivity(ref string aMessage)
		{
			return ValidateText(Module1.GetMetadataActivity(&mAdventure->Metadata), "Please choose an activity for the adventure.", ref aMessage);
		}

		/// <summary>
		/// A field holding only white space counts as empty; the message is set only on failure.
		/// </summary>
		private static unsafe bool ValidateText(NativeString* aText, string aError, ref string aMessage)
		{
			if (string.IsNullOrEmpty(Module1.ToManagedString(aText).Trim()))
			{
				aMessage = aError;
				return false;
			}
			return true;
		}

		// An adventure is edited through the creation wizard, not renamed, duplicated or filled
		// in place; it can only be deleted as a whole.
		public override bool CanDelete { get { return true; } }
		public override bool CanRemove { get { return false; } }
		public override bool CanRename { get { return false; } }
		public override bool CanDuplicate { get { return false; } }
		public override bool CanCreateChild { get { return false; } }
		public override bool CanSendDataTo { get { return false; } }
		public override bool CanDeleteData { get { return false; } }
		public override bool CanImportData { get { return false; } }
		public override bool CanRemoveData { get { return false; } }
		public override bool CanEditData { get { return true; } }
	}
}
