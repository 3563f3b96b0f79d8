using System;
using System.Windows.Forms;
using win;

namespace bc
{
	partial class ActivityProfilesToolBar_t
	{
		/// <summary>
		/// The profile drop-down, as designed, and the toolbar's hold on the activity profile
		/// store.
		/// </summary>
		protected ActivityProfilesToolBar_t()
		{
			InitializeComponent();
			mActivityProfileListener = new ActivityProfileListener();
			// Each toolbar keeps its drop-down in step with the store's profiles.
			mActivityProfileListener.ActivityProfileAdded += HandleActivityProfileAdded;
			mActivityProfileListener.ActivityProfileRemoved += HandleActivityProfileRemoved;
			mActivityProfileListener.ActivityProfileUpdated += HandleActivityProfileUpdated;
		}

		/// <summary>
		/// The id of the application's current activity profile.
		/// </summary>
		protected static unsafe int CurrentActivityProfileId()
		{
			return *Module1.GetCurrentActivityProfileId((ProfileStatus*)Module1.GetActivityProfileStatus());
		}
	}

	partial class ActivityProfilesOptionsToolBar_t
	{
		/// <summary>
		/// The profile drop-down starts on the application's current profile, with the add, remove
		/// and edit buttons after it, enabled as that profile allows.
		/// </summary>
		public ActivityProfilesOptionsToolBar_t()
		{
			mAddButton = new ToolStripButton();
			mRemoveButton = new ToolStripButton();
			mEditButton = new ToolStripButton();
			SuspendLayout();
			mAddButton.Name = "mAddButton";
			mAddButton.Text = "Add";
			mAddButton.Click += new EventHandler(HandleActivityAddClicked);
			mRemoveButton.Name = "mRemoveButton";
			mRemoveButton.Text = "Remove";
			mRemoveButton.Click += new EventHandler(HandleActivityRemoveClicked);
			mEditButton.Name = "mEditButton";
			mEditButton.Text = "Edit";
			mEditButton.Click += new EventHandler(HandleActivityEditClicked);
			Items.AddRange(new ToolStripItem[] { mAddButton, mRemoveButton, mEditButton });
			ShowImageAndName();
			ResumeLayout(false);
			FillProfileDropDown();
			SetSystemActivityProfileSelection(CurrentActivityProfileId());
			UpdateManagementButtons();
		}

		/// <summary>
		/// A panel opened on a given profile starts the drop-down and buttons on it.
		/// </summary>
		internal void StartOn(int aProfileId)
		{
			SetSystemActivityProfileSelection(aProfileId);
			UpdateManagementButtons();
		}
	}

	partial class ActivityProfilesSelectionToolBar_t
	{
		/// <summary>
		/// The profile drop-down, filled and on the application's current profile.
		/// </summary>
		public ActivityProfilesSelectionToolBar_t()
		{
			FillProfileDropDown();
			SetSystemActivityProfileSelection(CurrentActivityProfileId());
			// The selection follows the application's current profile when it changes elsewhere.
			mActivityProfileListener.CurrentActivityProfileChanged += HandleCurrentActivityProfileChanged;
		}
	}
}

namespace bc
{
	partial class ActivityProfilesSimpleRouteToolBar_t
	{
		/// <summary>
		/// The profile drop-down on the application's current profile, with the edit button after
		/// it that opens the profile's settings.
		/// </summary>
		public ActivityProfilesSimpleRouteToolBar_t()
		{
			mEditButton = new ToolStripButton();
			SuspendLayout();
			mEditButton.Name = "mEditButton";
			mEditButton.Text = "Edit";
			mEditButton.Click += new EventHandler(HandleActivityEditClicked);
			Items.Add(mEditButton);
			ResumeLayout(false);
			FillProfileDropDown();
			SetSystemActivityProfileSelection(CurrentActivityProfileId());
		}
	}
}
