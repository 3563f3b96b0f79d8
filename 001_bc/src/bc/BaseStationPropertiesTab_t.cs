/*
 * A properties tab that lists the contacts of whichever base-station group is selected, with a
 * follow-mode choice and a button that centres the map on the chosen contact. It listens to the
 * app's display-group selection and moves its ContactsUpdated subscription to each newly selected
 * base station, passing added and removed contacts straight to the list. Selecting any other group
 * stops the updates, and Dispose drops both subscriptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Diagnostics.CodeAnalysis;

namespace bc
{
	internal partial class BaseStationPropertiesTab_t : UserControl, NativeInterop.PropertiesControlIntf_t
	{
		#region private fields
		// The tooltip for displaying tooltips for the various controls
		private global::System.Windows.Forms.ToolTip mToolTip;

		private global::System.ComponentModel.IContainer components = null;

		private BaseStationContactsList_t mContacts;

		private global::System.Windows.Forms.Button mShowOnMapButton;

		private ComboBox mFollowModeComboBox;

		private BaseStationGps_t mCurrentBaseStationGps;
		#endregion

		#region constructors
		/// <summary>
		/// This tab literally refers to presenting the contacts of the currently selected
		/// BaseStationGps_t in a list-esque display.
		/// </summary>
		public unsafe BaseStationPropertiesTab_t()
		{
			// Initialize the controls
			try
			{
				// InitializeComponent must run first because it creates the combo box and wires
				// its index handler, so the selection Initialize makes also reaches
				// mContacts.FollowMode.
				InitializeComponent();
				Initialize();
				Module1.GetSelection().Events().DisplayGroupSelectionChanged += HandleSelectedDisplayGroupChanged;
				BaseStationGps_t baseStation = Module1.GetSelectedGpsGroup();
				mCurrentBaseStationGps = baseStation;
				if (baseStation != null)
				{
					mCurrentBaseStationGps.ContactsUpdated += HandleContactsUpdated;
				}
			}
			catch
			{
				// On any failure the base control is disposed before the exception is rethrown.
				base.Dispose(true);
				throw;
			}
		}
		#endregion

		#region public methods
		public void ShowProperties(IList<WaypointTag_t> aWaypoints)
		{
			// Both overloads make the list read-only before filling it.
			mContacts.ReadOnly = true;
			mContacts.ShowProperties(aWaypoints);
		}

		public void ShowProperties(WaypointTag_t aWptTag)
		{
			mContacts.ReadOnly = true;
			mContacts.ShowProperties(aWptTag);
		}

		public virtual void HideProperties()
		{
			mContacts.DataBindings.Clear();
			mContacts.HideProperties();
		}
		#endregion

		#region private methods
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseStationPropertiesTab_t));
			this.mFollowModeComboBox = new System.Windows.Forms.ComboBox();
			this.mShowOnMapButton = new System.Windows.Forms.Button();
			this.mContacts = new BaseStationContactsList_t();
			this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
			System.Windows.Forms.FlowLayoutPanel buttonLayout;
			System.Windows.Forms.TableLayoutPanel theMainLayout;
			theMainLayout = new System.Windows.Forms.TableLayoutPanel();
			buttonLayout = new System.Windows.Forms.FlowLayoutPanel();
			theMainLayout.SuspendLayout();
			buttonLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// theMainLayout
			// 
			resources.ApplyResources(theMainLayout, "theMainLayout");
			theMainLayout.Controls.Add(buttonLayout, 0, 1);
			theMainLayout.Controls.Add(this.mContacts, 0, 0);
			theMainLayout.Name = "theMainLayout";
			// 
			// theButtonLayout
			// 
			resources.ApplyResources(buttonLayout, "theButtonLayout");
			buttonLayout.Controls.Add(this.mFollowModeComboBox);
			buttonLayout.Controls.Add(this.mShowOnMapButton);
			buttonLayout.Name = "theButtonLayout";
			// 
			// mFollowModeComboBox
			// 
			this.mFollowModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mFollowModeComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.mFollowModeComboBox, "mFollowModeComboBox");
			this.mFollowModeComboBox.Name = "mFollowModeComboBox";
			this.mFollowModeComboBox.SelectedIndexChanged += new System.EventHandler(HandleFollowModeSelectedIndexChanged);
			// 
			// mShowOnMapButton
			// 
			resources.ApplyResources(this.mShowOnMapButton, "mShowOnMapButton");
			this.mShowOnMapButton.Name = "mShowOnMapButton";
			this.mShowOnMapButton.UseVisualStyleBackColor = true;
			this.mShowOnMapButton.Click += new System.EventHandler(HandleShowOnMapClicked);
			// 
			// mContacts
			// 
			resources.ApplyResources(this.mContacts, "mContacts");
			this.mContacts.MinimumSize = new System.Drawing.Size(100, 60);
			this.mContacts.Name = "mContacts";
			this.mContacts.UseCompatibleStateImageBehavior = false;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.Controls.Add(theMainLayout);
			this.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.MinimumSize = new System.Drawing.Size(250, 150);
			this.Name = "BaseStationPropertiesTab_t";
			theMainLayout.ResumeLayout(false);
			theMainLayout.PerformLayout();
			buttonLayout.ResumeLayout(false);
			buttonLayout.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// The follow modes, in FollowMode_t's order (the combo's index is the mode).
		/// </summary>
		private void Initialize()
		{
			StringCatalog_t vStrings = Module1.GetResourceManager();
			mFollowModeComboBox.Items.AddRange(new object[] {
				vStrings.GetString("Follow None"),
				vStrings.GetString("Follow Selected"),
				vStrings.GetString("Follow Both"),
				vStrings.GetString("Follow Base Station") });
			mFollowModeComboBox.SelectedIndex = (int)FollowMode_t.eFollowNone;
		}

		/// <summary>
		/// The tab stops following the base station's contacts and lets its components go.
		/// </summary>
		private unsafe void ReleaseManagedResources()
		{
			// Without this the selection event would keep a reference to the tab and call it after
			// disposal.
			Module1.GetSelection().Events().DisplayGroupSelectionChanged -= HandleSelectedDisplayGroupChanged;
			if (mCurrentBaseStationGps != null)
			{
				mCurrentBaseStationGps.ContactsUpdated -= HandleContactsUpdated;
				mCurrentBaseStationGps = null;
			}
			if (components != null)
			{
				components.Dispose();
			}
		}

		private unsafe void HandleContactsUpdated(Standard.NativeContactList* aAddedContacts, Standard.NativeContactList* aRemovedContacts)
		{
			mContacts.UpdateContacts(aAddedContacts, aRemovedContacts);
		}

		private void HandleShowOnMapClicked(object sender, EventArgs e)
		{
			mContacts.CenterOnSelection();
		}

		private void HandleFollowModeSelectedIndexChanged(object sender, EventArgs e)
		{
			mContacts.FollowMode = (FollowMode_t)mFollowModeComboBox.SelectedIndex;
		}

		private unsafe void HandleSelectedDisplayGroupChanged(DisplayGroup_t aNewSelectedGroup)
		{
			// The old base station is unsubscribed before the field is replaced, so its updates
			// never reach the list once another group is selected; a group that isn't a base
			// station leaves the field null.
			if (mCurrentBaseStationGps != null)
			{
				mCurrentBaseStationGps.ContactsUpdated -= HandleContactsUpdated;
			}
			BaseStationGps_t potentialBaseStation = aNewSelectedGroup as BaseStationGps_t;
			mCurrentBaseStationGps = potentialBaseStation;
			if (potentialBaseStation != null)
			{
				mCurrentBaseStationGps.ContactsUpdated += HandleContactsUpdated;
			}
		}
		#endregion

		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				try
				{
					ReleaseManagedResources();
				}
				finally
				{
					// The finally makes sure the base control is disposed even if releasing the
					// subscriptions throws.
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
