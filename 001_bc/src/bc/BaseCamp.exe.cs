/*
 * Provides the WinForms pieces of a base-station contacts display, backed by native C++ objects
 * reached through raw pointers. The action panel builds its buttons from localized resources and
 * hands them out, and the two notifications raise Closing to close themselves.
 * BaseStationContactsHeader_t builds eight labelled columns keyed by static index fields.
 * BaseStationContactListItem_t fills one cell per column using the same index fields, so header
 * and item only line up while those constants and the label table agree. The handle classes follow
 * the dispose pattern: Dispose(true) goes to InternalDispose, and the finalizer path goes to
 * InternalFinalize.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
	internal partial class BalloonPropertyActions_t : FlowLayoutPanel
	{
		/// <summary>
		/// The row of action buttons under a properties balloon; the balloon shows the ones that
		/// apply to its item.
		/// </summary>
		public BalloonPropertyActions_t()
		{
			// Every button property below returns a field that is only assigned inside
			// InitializeComponent, so this call has to come before anything reads them.
			InitializeComponent();
		}

		/// <summary>
		/// The panel wires no Click handlers itself; its owner gets the buttons through these
		/// properties to attach handlers and choose which ones show.
		/// </summary>
		public Button CreateWaypointButton
		{
			get { return mCreateWaypointButton; }
		}

		public Button CreateRouteFromNamedTrailButton
		{
			get { return mCreateRouteFromNamedTrailButton; }
		}

		public Button AddNamedTrailToSelectedRouteButton
		{
			get { return mAddNamedTrailToSelectedRouteButton; }
		}

		public Button CreateRouteFromResultButton
		{
			get { return mCreateRouteFromResultButton; }
		}

		public Button AddToSelectedRouteButton
		{
			get { return mAddToSelectedRouteButton; }
		}

		public Button MoreInfoButton
		{
			get { return mMoreInfoButton; }
		}

		public Button PrintButton
		{
			get { return mPrintButton; }
		}

		public Button AddToTripButton
		{
			get { return mAddToTripButton; }
		}

		/// <summary>
		/// Layout is suspended while the buttons take their text, size and tooltips from the
		/// resources. The order of the Controls.Add calls at the end, not the field order, sets the
		/// flow order: create waypoint, add to trip, the two named-trail buttons, the two
		/// result/route buttons, more info, print.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			components = new Container();
			var resources = new ComponentResourceManager(typeof(BalloonPropertyActions_t));
			mCreateWaypointButton = new Button();
			mCreateRouteFromNamedTrailButton = new Button();
			mAddNamedTrailToSelectedRouteButton = new Button();
			mCreateRouteFromResultButton = new Button();
			mAddToSelectedRouteButton = new Button();
			mPrintButton = new Button();
			mTooltip = new ToolTip(components);
			mMoreInfoButton = new Button();
			mAddToTripButton = new Button();
			//
			// mCreateWaypointButton
			//
			resources.ApplyResources(mCreateWaypointButton, "mCreateWaypointButton");
			mCreateWaypointButton.Name = "mCreateWaypointButton";
			mTooltip.SetToolTip(mCreateWaypointButton, resources.GetString("mCreateWaypointButton.ToolTip"));
			mCreateWaypointButton.UseVisualStyleBackColor = true;
			//
			// mCreateRouteFromNamedTrailButton
			//
			resources.ApplyResources(mCreateRouteFromNamedTrailButton, "mCreateRouteFromNamedTrailButton");
			mCreateRouteFromNamedTrailButton.Name = "mCreateRouteFromNamedTrailButton";
			mTooltip.SetToolTip(mCreateRouteFromNamedTrailButton, resources.GetString("mCreateRouteFromNamedTrailButton.ToolTip"));
			mCreateRouteFromNamedTrailButton.UseVisualStyleBackColor = true;
			//
			// mAddNamedTrailToSelectedRouteButton
			//
			resources.ApplyResources(mAddNamedTrailToSelectedRouteButton, "mAddNamedTrailToSelectedRouteButton");
			mAddNamedTrailToSelectedRouteButton.Name = "mAddNamedTrailToSelectedRouteButton";
			mTooltip.SetToolTip(mAddNamedTrailToSelectedRouteButton, resources.GetString("mAddNamedTrailToSelectedRouteButton.ToolTip"));
			mAddNamedTrailToSelectedRouteButton.UseVisualStyleBackColor = true;
			//
			// mCreateRouteFromResultButton
			//
			resources.ApplyResources(mCreateRouteFromResultButton, "mCreateRouteFromResultButton");
			mCreateRouteFromResultButton.Name = "mCreateRouteFromResultButton";
			mTooltip.SetToolTip(mCreateRouteFromResultButton, resources.GetString("mCreateRouteFromResultButton.ToolTip"));
			mCreateRouteFromResultButton.UseVisualStyleBackColor = true;
			//
			// mAddToSelectedRouteButton
			//
			resources.ApplyResources(mAddToSelectedRouteButton, "mAddToSelectedRouteButton");
			mAddToSelectedRouteButton.Name = "mAddToSelectedRouteButton";
			mTooltip.SetToolTip(mAddToSelectedRouteButton, resources.GetString("mAddToSelectedRouteButton.ToolTip"));
			mAddToSelectedRouteButton.UseVisualStyleBackColor = true;
			//
			// mPrintButton
			//
			resources.ApplyResources(mPrintButton, "mPrintButton");
			mPrintButton.Name = "mPrintButton";
			mTooltip.SetToolTip(mPrintButton, resources.GetString("mPrintButton.ToolTip"));
			mPrintButton.UseVisualStyleBackColor = true;
			//
			// mMoreInfoButton
			//
			resources.ApplyResources(mMoreInfoButton, "mMoreInfoButton");
			mMoreInfoButton.Name = "mMoreInfoButton";
			mTooltip.SetToolTip(mMoreInfoButton, resources.GetString("mMoreInfoButton.ToolTip"));
			mMoreInfoButton.UseVisualStyleBackColor = true;
			//
			// mAddToTripButton
			//
			resources.ApplyResources(mAddToTripButton, "mAddToTripButton");
			mAddToTripButton.Name = "mAddToTripButton";
			mAddToTripButton.UseVisualStyleBackColor = true;
			//
			// BalloonPropertyActions_t
			//
			resources.ApplyResources(this, "$this");
			Controls.Add(mCreateWaypointButton);
			Controls.Add(mAddToTripButton);
			Controls.Add(mCreateRouteFromNamedTrailButton);
			Controls.Add(mAddNamedTrailToSelectedRouteButton);
			Controls.Add(mCreateRouteFromResultButton);
			Controls.Add(mAddToSelectedRouteButton);
			Controls.Add(mMoreInfoButton);
			Controls.Add(mPrintButton);
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// Base disposal sits in finally so the control is still torn down if releasing components
		/// throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					InternalDispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		/// <summary>
		/// components owns the ToolTip created with it; the buttons are child controls and are
		/// disposed through base Control disposal.
		/// </summary>
		private void InternalDispose()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}

		private Button mCreateWaypointButton;

		private Button mCreateRouteFromNamedTrailButton;

		private Button mAddNamedTrailToSelectedRouteButton;

		private Button mCreateRouteFromResultButton;

		private Button mAddToSelectedRouteButton;

		private Button mMoreInfoButton;

		private Button mPrintButton;

		private ToolTip mTooltip;

		private Button mAddToTripButton;

		private IContainer components;
	}
}

namespace bc
{
	internal class BandwidthWarningNotification_t : Notification_t
	{
		private void InternalDispose() { }

		private void HandleCloseClick(object sender, EventArgs e)
		{
			raise_Closing(this, EventArgs.Empty);
		}

		/// <summary>
		/// Passes false for mProductId to showProduct on the product subscriptions, then closes the
		/// notice the same way the Close item does.
		/// </summary>
		private unsafe void HandleDontShowMeAgainClick(object sender, EventArgs e)
		{
			Module1.showProduct(Module1.getProductSubscriptions(), mProductId, false);
			raise_Closing(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					InternalDispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		private ToolStripMenuItem mClose;

		private ToolStripMenuItem mDontShowMeAgain;

		/// <summary>
		/// Product id handed to showProduct when the user turns these warnings off.
		/// </summary>
		private uint mProductId;
	}
}

namespace bc
{
	internal partial class BaseStationAlertNotification_t : Notification_t
	{
		/// <summary>
		/// mContactName must be set before Message, because GetAlertString reads it. If building
		/// the message throws, constructed stays false and the finally disposes the base before the
		/// exception leaves the constructor.
		/// </summary>
		public unsafe BaseStationAlertNotification_t(ioa.BaseStationEvent_t.UserAlert_t aAlert, Standard.NativeString* aContactName, Standard.NativeString* aMessage)
		{
			mAlert = aAlert;
			mContactName = Module1.StlWstringToManaged(aContactName);
			bool constructed = false;
			try
			{
				Message = GetAlertString(aMessage);
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// The notice names the contact the alert came from, then the device's message.
		/// </summary>
		private unsafe string GetAlertString(Standard.NativeString* aMessage)
		{
			string vMessage = Module1.StlWstringToManaged(aMessage);
			// For contact "Unit 3": an empty message gives "Unit 3", and message "Help" gives
			// "Unit 3: Help".
			return string.IsNullOrEmpty(vMessage) ? mContactName : string.Format("{0}: {1}", mContactName, vMessage);
		}

		public string ContactName
		{
			get { return mContactName; }
		}

		public ioa.BaseStationEvent_t.UserAlert_t AlertType
		{
			get { return mAlert; }
		}

		private ioa.BaseStationEvent_t.UserAlert_t mAlert;

		private string mContactName;
	}
}

namespace NativeInterop
{
	internal partial class RegistryKeyHandle : IDisposable
	{
		public unsafe RegistryKeyHandle(win.RegKey_t* p)
		{
			mPtr = p;
		}

		/// <summary>
		/// mcFinalizedPtr is the pointer value -1, which can never compare equal to null.
		/// </summary>
		static unsafe RegistryKeyHandle()
		{
			mcFinalizedPtr = (void*)(-1);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				InternalDispose();
			}
			else
			{
				InternalFinalize();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Keeps the runtime from finalizing the object again after explicit disposal.
			GC.SuppressFinalize(this);
		}

		private static unsafe void* mcFinalizedPtr;

		private unsafe win.RegKey_t* mPtr;
	}
}

namespace NativeInterop
{
	internal partial class PersistentColumnHeader_t : System.Collections.Generic.List<ColumnHeader>, IDisposable
	{
		/// <summary>
		/// Re-adds every stored header to the list view (clearing its columns first), then calls
		/// RemoveSubkeys.
		/// </summary>
		public void Reset(ListView aListCtrl)
		{
			AddAllColumns(aListCtrl);
			RemoveSubkeys();
		}

		/// <summary>
		/// Stored in ColumnHeader.Tag. Index is the value given to AddColumn, and ToString renders
		/// it as plain digits, e.g. index 4 gives "4".
		/// </summary>
		public class ColumnHeaderTag
		{
			public ColumnHeaderTag(int aIndex, bool aIsHidden)
			{
				mIndex = aIndex;
				mIsHidden = aIsHidden;
			}

			public override string ToString()
			{
				return Convert.ToString(mIndex);
			}

			public int Index
			{
				get { return mIndex; }
				set { mIndex = value; }
			}

			public bool IsHidden
			{
				get { return mIsHidden; }
				set { mIsHidden = value; }
			}

			private int mIndex;

			private bool mIsHidden;
		}

		/// <summary>
		/// New columns start with IsHidden false. The header only joins this list; it reaches a
		/// ListView when AddAllColumns runs.
		/// </summary>
		protected unsafe void AddColumn(uint aIndex, Standard.NativeString* aLabel, HorizontalAlignment aTextAlign)
		{
			var header = new ColumnHeader();
			header.Text = Module1.StlWstringToManaged(aLabel);
			header.TextAlign = aTextAlign;
			header.Tag = new ColumnHeaderTag((int)aIndex, false);
			Add(header);
		}

		protected void AddAllColumns(ListView aListCtrl)
		{
			// Clearing first lets the call repeat without duplicating columns; headers are then
			// added in list order.
			aListCtrl.Columns.Clear();
			var enumerator = GetEnumerator();
			if (enumerator.MoveNext())
			{
				do
				{
					var header = enumerator.Current;
					aListCtrl.Columns.Add(header);
				}
				while (enumerator.MoveNext());
			}
		}

		protected void SetVisible(int aColumnIndex, bool aIsVisible)
		{
			if (aIsVisible)
			{
				ShowColumn(aColumnIndex);
			}
			else
			{
				HideColumn(aColumnIndex);
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					InternalDispose();
				}
				finally
				{
					// The registry key handle is disposed in finally so it is released even if
					// InternalDispose throws.
					mKey.Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void InternalDispose() { }

		private readonly RegistryKeyHandle mKey;
	}
}

namespace bc
{
	internal class BaseStationContactsHeader_t : PersistentColumnHeader_t
	{
		/// <summary>The columns in index order, scNameIndex to scCommSignalIndex.</summary>
		public unsafe BaseStationContactsHeader_t(void* aSuperKey, string aName)
			: base((win.RegKey_t*)aSuperKey, aName, 7u)
		{
			// vLabels is used as lookup keys into the string catalog. The loop runs from 0 to
			// scLastContact - 1 (0..7), so each label's array position becomes its column index,
			// e.g. "Battery" at position 5 matches scBatteryIndex. A new column needs a label and
			// a larger scLastContact together, or the array lookup goes out of range.
			StringCatalog_t vStrings = Module1.GetResourceManager();
			string[] vLabels = { "Name", "Status", "Distance", "Traveled", "Speed", "Battery", "GPS Signal", "Comm Signal" };
			for (int vIndex = 0; vIndex < BaseStationContactsHeader_t.scLastContact; ++vIndex)
			{
				AddColumn((uint)vIndex, vStrings.GetString(vLabels[vIndex]), HorizontalAlignment.Left);
			}
		}

		public void NameColumnVisible(bool aIsVisible)
		{
			// Each XColumnVisible method forwards its own index constant to SetVisible.
			SetVisible(BaseStationContactsHeader_t.scNameIndex, aIsVisible);
		}

		public void StatusColumnVisible(bool aIsVisible)
		{
			SetVisible(BaseStationContactsHeader_t.scStatusIndex, aIsVisible);
		}

		public void DistanceColumnVisible(bool aIsVisible)
		{
			SetVisible(BaseStationContactsHeader_t.scDistanceIndex, aIsVisible);
		}

		public void TraveledColumnVisible(bool aIsVisible)
		{
			SetVisible(BaseStationContactsHeader_t.scTraveledIndex, aIsVisible);
		}

		public void SpeedColumnVisible(bool aIsVisible)
		{
			SetVisible(BaseStationContactsHeader_t.scSpeedIndex, aIsVisible);
		}

		public void BatteryColumnVisible(bool aIsVisible)
		{
			SetVisible(BaseStationContactsHeader_t.scBatteryIndex, aIsVisible);
		}

		public void GpsSignalColumnVisible(bool aIsVisible)
		{
			SetVisible(BaseStationContactsHeader_t.scGpsSignalIndex, aIsVisible);
		}

		public void CommSignalColumnVisible(bool aIsVisible)
		{
			SetVisible(BaseStationContactsHeader_t.scCommSignalIndex, aIsVisible);
		}

		static BaseStationContactsHeader_t()
		{
			// The indexes run from 0 to 7, and scLastContact is 8, the column count. Both the
			// header loop and the item's subitem loop depend on these values.
			BaseStationContactsHeader_t.scLastContact = 8;
			BaseStationContactsHeader_t.scCommSignalIndex = 7;
			BaseStationContactsHeader_t.scGpsSignalIndex = 6;
			BaseStationContactsHeader_t.scBatteryIndex = 5;
			BaseStationContactsHeader_t.scSpeedIndex = 4;
			BaseStationContactsHeader_t.scTraveledIndex = 3;
			BaseStationContactsHeader_t.scDistanceIndex = 2;
			BaseStationContactsHeader_t.scStatusIndex = 1;
			BaseStationContactsHeader_t.scNameIndex = 0;
		}

		public static int scNameIndex;
		public static int scStatusIndex;
		public static int scDistanceIndex;
		public static int scTraveledIndex;
		public static int scSpeedIndex;
		public static int scBatteryIndex;
		public static int scGpsSignalIndex;
		public static int scCommSignalIndex;
		public static int scLastContact;
	}
}

namespace NativeInterop
{
	internal partial class ContactSnapshotHandle : IDisposable
	{
		public unsafe ContactSnapshotHandle()
		{
			// Starts empty. The list item stores its snapshot through Reset right after
			// construction.
			mPtr = null;
		}

		static unsafe ContactSnapshotHandle()
		{
			mcFinalizedPtr = (void*)(-1);
		}

		public unsafe bsm.ContactSnapshot_t* Release()
		{
			// Hands the pointer back and clears the handle, so later disposal has nothing left to
			// act on. After this call op_PointerDereference returns null.
			bsm.ContactSnapshot_t* result = mPtr;
			mPtr = null;
			return result;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				InternalDispose();
			}
			else
			{
				InternalFinalize();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The held snapshot (the C++ `*handle`); the handle keeps it.
		/// </summary>
		public static unsafe bsm.ContactSnapshot_t* op_PointerDereference(ContactSnapshotHandle aHandle)
		{
			// Returns the raw pointer, which is null before Reset or after Release.
			return aHandle.mPtr;
		}

		private static unsafe void* mcFinalizedPtr;

		private unsafe bsm.ContactSnapshot_t* mPtr;
	}
}

namespace App.Core
{
	/// <summary>
	/// MoveFrom and Destroy both treat the struct's storage as a single GraphicsPath_t pointer.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct NativeHandle3
	{
		public static unsafe void MoveFrom(NativeHandle3* aTarget, NativeHandle3* aSource)
		{
			// The source is read, then nulled, then the target is written, so only the target
			// holds the path afterwards.
			gdi.GraphicsPath_t* path = *(gdi.GraphicsPath_t**)aSource;
			*(gdi.GraphicsPath_t**)aSource = null;
			*(gdi.GraphicsPath_t**)aTarget = path;
		}

		public static unsafe void Destroy(NativeHandle3* aHandle)
		{
			// Hands the handle's storage to DeleteGraphicsPath as a GraphicsPathPtr.
			Module1.DeleteGraphicsPath((Standard.GraphicsPathPtr*)aHandle);
		}
	}
}

namespace bc
{
	internal class BaseStationContactListItem_t : ListViewItem, IDisposable
	{
		/// <summary>
		/// A row for one contact: the item keeps the contact's snapshot pointer (it does not own
		/// it), names the row after the contact's waypoint and fills one cell per header column.
		/// </summary>
		public unsafe BaseStationContactListItem_t(bsm.ContactSnapshot_t* aContact)
		{
			mContactSnap = new ContactSnapshotHandle();
			mContactSnap.Reset(aContact);
			mName = Module1.ToManagedString(&aContact->sgeWaypointName);
			mBarsImageList = Module1.GetSignalBarsImageList();
			mBatteryImageList = Module1.GetBatteryImageList();
			Text = mName;
			// Subitem 0 is the item's own Text, which holds the name column. The loop starts at 1
			// and adds seven empty cells, for indexes 1 through 7, so Update can index up to
			// scCommSignalIndex.
			for (int i = 1; i < BaseStationContactsHeader_t.scLastContact; ++i)
			{
				SubItems.Add(string.Empty);
			}
			// Fills the cells at once, so a new row never shows empty values.
			Update();
		}

		/// <summary>
		/// Refreshes every cell from the contact, in the current units; the battery and signal
		/// cells show the image for their level.
		/// </summary>
		public unsafe void Update()
		{
			// The name cell is set only in the constructor. Status, distance, traveled and speed
			// get formatted text. The battery and both signal cells get an ImageSubItem_t in Tag,
			// holding the image-list entry picked by the contact's level; GPS and comm signal
			// share the bars list.
			bsm.ContactSnapshot_t* contact = ContactSnapShot;
			SubItems[BaseStationContactsHeader_t.scStatusIndex].Text = Module1.GetContactStatusString(contact);
			SubItems[BaseStationContactsHeader_t.scDistanceIndex].Text = Module1.FormatDistance(Module1.GetContactDistance(contact));
			SubItems[BaseStationContactsHeader_t.scTraveledIndex].Text = Module1.FormatDistance(Module1.GetContactDistanceTraveled(contact));
			SubItems[BaseStationContactsHeader_t.scSpeedIndex].Text = Module1.FormatSpeed(Module1.GetContactSpeed(contact));
			SubItems[BaseStationContactsHeader_t.scBatteryIndex].Tag = new ImageSubItem_t(Module1.GetImageListImage(mBatteryImageList, Module1.GetContactBatteryLevel(contact)));
			SubItems[BaseStationContactsHeader_t.scGpsSignalIndex].Tag = new ImageSubItem_t(Module1.GetImageListImage(mBarsImageList, Module1.GetContactGpsSignalLevel(contact)));
			SubItems[BaseStationContactsHeader_t.scCommSignalIndex].Tag = new ImageSubItem_t(Module1.GetImageListImage(mBarsImageList, Module1.GetContactCommSignalLevel(contact)));
		}

		public string ContactName
		{
			get { return mName; }
		}

		public unsafe bsm.ContactSnapshot_t* ContactSnapShot
		{
			// Reads through the handle, so this returns null once InternalDispose has released the
			// snapshot.
			get { return ContactSnapshotHandle.op_PointerDereference(mContactSnap); }
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					InternalDispose();
				}
				finally
				{
					// InternalDispose has already released the pointer, so disposing the handle
					// here does not act on the contact's snapshot. This matches the item not
					// owning it.
					mContactSnap.Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private unsafe void InternalDispose() { mContactSnap.Release(); }

		private string mName;

		private unsafe gdi.ImageList_t* mBarsImageList;

		private unsafe gdi.ImageList_t* mBatteryImageList;

		private readonly ContactSnapshotHandle mContactSnap;
	}
}
