using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Class for drag/drop of display groups.
	/// </summary>
	internal class DisplayGroupDataDragDrop_t
	{
		private Guid mDisplayGroupId;
		/// <summary>
		/// The ctor stores the caller's list without a copy, so later changes the caller makes to
		/// it show through this property; it may also be null.
		/// </summary>
		private IList<UserDataKey_t> mUserDataList;

		/// <summary>
		/// Class ctor.
		/// </summary>
		public DisplayGroupDataDragDrop_t(Guid aDisplayGroupId, List<UserDataKey_t> aUserDataList)
		{
			// An empty Guid is not rejected here; receivers get whatever ID the drag source
			// supplied.
			mDisplayGroupId = aDisplayGroupId;
			mUserDataList = aUserDataList;
		}

        /// <summary>
        /// Property for DisplayGroupId.
        /// </summary>
        public Guid DisplayGroupId { get { return mDisplayGroupId; } }

        /// <summary>
        /// Property for UserDataList. List of user data to assign to the display group.
        /// </summary>
        public IList<UserDataKey_t> UserDataList { get { return mUserDataList; } }
	}

	/// <summary>
	/// Class for drag/drop of display groups
	/// </summary>
	internal class DisplayGroupDragDrop_t
	{
		/// <summary>
		/// Carries only the group ID, for drops that move the group itself with no user data to
		/// assign.
		/// </summary>
		private Guid mDisplayGroupId;

		/// <summary>
		/// Class ctor.
		/// </summary>
		public DisplayGroupDragDrop_t(Guid aDisplayGroupId)
		{
			mDisplayGroupId = aDisplayGroupId;
		}

		/// <summary>
		/// Property for DisplayGroupId.
		/// </summary>
		public Guid DisplayGroupId { get { return mDisplayGroupId; } }
	}
}
