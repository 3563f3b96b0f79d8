/*
 * Options page holding a language drop-down, a reset-and-restart button, a library list with add,
 * edit, delete and switch buttons, an online-search box and two Alt-to-edit boxes.
 * InitializeComponent builds the controls from resources and wires every handler. The library
 * handlers edit the drop-down and keep its buttons in step through
 * HandleSelectedDatabaseIndexChanged. The check boxes, delete and switch write to Module1's user
 * settings at once. A library picked or renamed in the list only reaches the options when
 * UpdateAppOptions runs, with mCurrentDBChanged carrying a rename of the current library until
 * then.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Collections.Generic;

using bm;

namespace bc
{
	partial class GeneralOptionPanel_t : OptionPanel_t
	{
		private Container components = null;
		private ComboBox mLanguage;
		private string mPreviousCultureName = null;
		private ToolStripButton mAddLibrarytoolStripButton;
		private ToolStripButton mEditLibrarytoolStripButton;
		private ToolStripButton mDeleteLibrarytoolStripButton;
		private ToolStripButton mSwitchToLibraryToolstripButton;
		private System.Windows.Forms.ToolStrip mDatabaseToolstrip;
		private System.Windows.Forms.ToolStripComboBox mDatabaseDropDown;
		private System.Windows.Forms.Label mDatabaseOptionsLabel;
		private System.Windows.Forms.GroupBox mWorkspaceGroup;
		private System.Windows.Forms.CheckBox mAllowOnlineSearchCheckBox;
		private System.Windows.Forms.CheckBox mShowNoAltWarning;
		private System.Windows.Forms.CheckBox mUseAltToEditCheckBox;
		/// <summary>
		/// Set when the library that is current in the user settings is renamed in the list.
		/// Cleared once UpdateAppOptions or a switch has written the current name.
		/// </summary>
		private bool mCurrentDBChanged = false;

		#region Implementation

		/// <summary>
		///  Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool aDisposing )
		{
			// Components are freed only on an explicit dispose. The finally block makes the base
			// dispose run even if freeing them throws.
			if(aDisposing) {
				try {
					if(components != null)
						components.Dispose();
				}
				finally {
					base.Dispose(aDisposing);
				}
			}
			else
				base.Dispose(false);
		}

		/// <summary>
		/// After the user confirms, the application restarts with its options reset.
		/// </summary>
		private void HandleResetOptionsClick(object aSender, EventArgs aArgs)
		{
			// Any answer other than Yes leaves the options as they are.
			if (MessageBox.Show(this, "Reset all options to their defaults and restart now?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				Module1.GetApplication().ResetOptionsAndRestart();
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralOptionPanel_t));
			this.mLanguage = new System.Windows.Forms.ComboBox();
			this.mWorkspaceGroup = new System.Windows.Forms.GroupBox();
			this.mDatabaseOptionsLabel = new System.Windows.Forms.Label();
			this.mDatabaseToolstrip = new System.Windows.Forms.ToolStrip();
			this.mAddLibrarytoolStripButton = new System.Windows.Forms.ToolStripButton();
			this.mDatabaseDropDown = new System.Windows.Forms.ToolStripComboBox();
			this.mEditLibrarytoolStripButton = new System.Windows.Forms.ToolStripButton();
			this.mDeleteLibrarytoolStripButton = new System.Windows.Forms.ToolStripButton();
			this.mSwitchToLibraryToolstripButton = new System.Windows.Forms.ToolStripButton();
			this.mAllowOnlineSearchCheckBox = new System.Windows.Forms.CheckBox();
			this.mShowNoAltWarning = new System.Windows.Forms.CheckBox();
			this.mUseAltToEditCheckBox = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.TableLayoutPanel theMainTable = new System.Windows.Forms.TableLayoutPanel();
			System.Windows.Forms.GroupBox theResetGroup;
			System.Windows.Forms.TableLayoutPanel theDatabaseTableLayout;
			System.Windows.Forms.GroupBox theLanguageGroup = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.ToolStripSeparator theSeparator;
			System.Windows.Forms.Label theResetlabel;
			System.Windows.Forms.Button theResetButton;
			System.Windows.Forms.Label theLangLabel = new System.Windows.Forms.Label();
			System.Windows.Forms.GroupBox theSearchGroup;
			System.Windows.Forms.GroupBox theEditOptionsGroupBox;
			theResetGroup = new System.Windows.Forms.GroupBox();
			theResetlabel = new System.Windows.Forms.Label();
			theResetButton = new System.Windows.Forms.Button();
			theDatabaseTableLayout = new System.Windows.Forms.TableLayoutPanel();
			theSeparator = new System.Windows.Forms.ToolStripSeparator();
			theSearchGroup = new System.Windows.Forms.GroupBox();
			theEditOptionsGroupBox = new System.Windows.Forms.GroupBox();
			theMainTable.SuspendLayout();
			theLanguageGroup.SuspendLayout();
			theResetGroup.SuspendLayout();
			this.mWorkspaceGroup.SuspendLayout();
			theDatabaseTableLayout.SuspendLayout();
			this.mDatabaseToolstrip.SuspendLayout();
			theSearchGroup.SuspendLayout();
			theEditOptionsGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// theMainTable
			// 
			resources.ApplyResources(theMainTable, "theMainTable");
			theMainTable.Controls.Add(theLanguageGroup, 0, 0);
			theMainTable.Controls.Add(theResetGroup, 0, 1);
			theMainTable.Controls.Add(this.mWorkspaceGroup, 0, 2);
			theMainTable.Controls.Add(theSearchGroup, 0, 3);
			theMainTable.Controls.Add(theEditOptionsGroupBox, 0, 4);
			theMainTable.Name = "theMainTable";
			// 
			// theLanguageGroup
			// 
			resources.ApplyResources(theLanguageGroup, "theLanguageGroup");
			theLanguageGroup.Controls.Add(theLangLabel);
			theLanguageGroup.Controls.Add(this.mLanguage);
			theLanguageGroup.Name = "theLanguageGroup";
			theLanguageGroup.TabStop = false;
			// 
			// theLangLabel
			// 
			resources.ApplyResources(theLangLabel, "theLangLabel");
			theLangLabel.Name = "theLangLabel";
			// 
			// mLanguage
			// 
			resources.ApplyResources(this.mLanguage, "mLanguage");
			this.mLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mLanguage.FormattingEnabled = true;
			this.mLanguage.Name = "mLanguage";
			// 
			// theResetGroup
			// 
			resources.ApplyResources(theResetGroup, "theResetGroup");
			theResetGroup.Controls.Add(theResetlabel);
			theResetGroup.Controls.Add(theResetButton);
			theResetGroup.Name = "theResetGroup";
			theResetGroup.TabStop = false;
			// 
			// theResetlabel
			// 
			resources.ApplyResources(theResetlabel, "theResetlabel");
			theResetlabel.Name = "theResetlabel";
			// 
			// theResetButton
			// 
			resources.ApplyResources(theResetButton, "theResetButton");
			theResetButton.Name = "theResetButton";
			theResetButton.UseVisualStyleBackColor = true;
			theResetButton.Click += new System.EventHandler(HandleResetOptionsClick);
			// 
			// mWorkspaceGroup
			// 
			resources.ApplyResources(this.mWorkspaceGroup, "mWorkspaceGroup");
			this.mWorkspaceGroup.Controls.Add(theDatabaseTableLayout);
			this.mWorkspaceGroup.Name = "mWorkspaceGroup";
			this.mWorkspaceGroup.TabStop = false;
			// 
			// theDatabaseTableLayout
			// 
			resources.ApplyResources(theDatabaseTableLayout, "theDatabaseTableLayout");
			theDatabaseTableLayout.Controls.Add(this.mDatabaseOptionsLabel, 0, 0);
			theDatabaseTableLayout.Controls.Add(this.mDatabaseToolstrip, 0, 1);
			theDatabaseTableLayout.Name = "theDatabaseTableLayout";
			// 
			// mDatabaseOptionsLabel
			// 
			resources.ApplyResources(this.mDatabaseOptionsLabel, "mDatabaseOptionsLabel");
			this.mDatabaseOptionsLabel.Name = "mDatabaseOptionsLabel";
			// 
			// mDatabaseToolstrip
			// 
			resources.ApplyResources(this.mDatabaseToolstrip, "mDatabaseToolstrip");
			this.mDatabaseToolstrip.BackColor = System.Drawing.SystemColors.Window;
			this.mDatabaseToolstrip.GripMargin = new System.Windows.Forms.Padding(0);
			this.mDatabaseToolstrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.mDatabaseToolstrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mAddLibrarytoolStripButton,
            theSeparator,
            this.mDatabaseDropDown,
            this.mEditLibrarytoolStripButton,
            this.mDeleteLibrarytoolStripButton,
            this.mSwitchToLibraryToolstripButton});
			this.mDatabaseToolstrip.Name = "mDatabaseToolstrip";
			this.mDatabaseToolstrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			// 
			// mAddLibrarytoolStripButton
			// 
			this.mAddLibrarytoolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.mAddLibrarytoolStripButton, "mAddLibrarytoolStripButton");
			this.mAddLibrarytoolStripButton.Name = "mAddLibrarytoolStripButton";
			this.mAddLibrarytoolStripButton.Click += new System.EventHandler(this.HandleAddLibraryClick);
			// 
			// theSeparator
			// 
			theSeparator.Name = "theSeparator";
			resources.ApplyResources(theSeparator, "theSeparator");
			// 
			// mDatabaseDropDown
			// 
			resources.ApplyResources(this.mDatabaseDropDown, "mDatabaseDropDown");
			this.mDatabaseDropDown.Name = "mDatabaseDropDown";
			this.mDatabaseDropDown.SelectedIndexChanged += new System.EventHandler(this.HandleSelectedDatabaseIndexChanged);
			// 
			// mEditLibrarytoolStripButton
			// 
			this.mEditLibrarytoolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.mEditLibrarytoolStripButton, "mEditLibrarytoolStripButton");
			this.mEditLibrarytoolStripButton.Name = "mEditLibrarytoolStripButton";
			this.mEditLibrarytoolStripButton.Click += new System.EventHandler(this.HandleEditLibraryClick);
			// 
			// mDeleteLibrarytoolStripButton
			// 
			this.mDeleteLibrarytoolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.mDeleteLibrarytoolStripButton, "mDeleteLibrarytoolStripButton");
			this.mDeleteLibrarytoolStripButton.Name = "mDeleteLibrarytoolStripButton";
			this.mDeleteLibrarytoolStripButton.Click += new System.EventHandler(this.HandleDeleteLibraryClick);
			// 
			// mSwitchToLibraryToolstripButton
			// 
			this.mSwitchToLibraryToolstripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.mSwitchToLibraryToolstripButton, "mSwitchToLibraryToolstripButton");
			this.mSwitchToLibraryToolstripButton.Name = "mSwitchToLibraryToolstripButton";
			this.mSwitchToLibraryToolstripButton.Click += new System.EventHandler(this.HandleSwitchToLibraryClick);
			// 
			// theSearchGroup
			// 
			resources.ApplyResources(theSearchGroup, "theSearchGroup");
			theSearchGroup.Controls.Add(this.mAllowOnlineSearchCheckBox);
			theSearchGroup.Name = "theSearchGroup";
			theSearchGroup.TabStop = false;
			// 
			// mAllowOnlineSearchCheckBox
			// 
			resources.ApplyResources(this.mAllowOnlineSearchCheckBox, "mAllowOnlineSearchCheckBox");
			this.mAllowOnlineSearchCheckBox.Checked = true;
			this.mAllowOnlineSearchCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mAllowOnlineSearchCheckBox.Name = "mAllowOnlineSearchCheckBox";
			this.mAllowOnlineSearchCheckBox.UseVisualStyleBackColor = true;
			this.mAllowOnlineSearchCheckBox.CheckedChanged += new System.EventHandler(this.HandleAllowOnlineSearchCheckChanged);
			// 
			// theEditOptionsGroupBox
			// 
			resources.ApplyResources(theEditOptionsGroupBox, "theEditOptionsGroupBox");
			theEditOptionsGroupBox.Controls.Add(this.mShowNoAltWarning);
			theEditOptionsGroupBox.Controls.Add(this.mUseAltToEditCheckBox);
			theEditOptionsGroupBox.Name = "theEditOptionsGroupBox";
			theEditOptionsGroupBox.TabStop = false;
			// 
			// mShowNoAltWarning
			// 
			resources.ApplyResources(this.mShowNoAltWarning, "mShowNoAltWarning");
			this.mShowNoAltWarning.Checked = true;
			this.mShowNoAltWarning.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mShowNoAltWarning.Name = "mShowNoAltWarning";
			this.mShowNoAltWarning.UseVisualStyleBackColor = true;
			this.mShowNoAltWarning.CheckedChanged += new System.EventHandler(this.HandleUseAltToEditWarningsCheckChanged);
			// 
			// mUseAltToEditCheckBox
			// 
			resources.ApplyResources(this.mUseAltToEditCheckBox, "mUseAltToEditCheckBox");
			this.mUseAltToEditCheckBox.Checked = true;
			this.mUseAltToEditCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mUseAltToEditCheckBox.Name = "mUseAltToEditCheckBox";
			this.mUseAltToEditCheckBox.UseVisualStyleBackColor = true;
			this.mUseAltToEditCheckBox.CheckedChanged += new System.EventHandler(this.HandleUseAltToEditCheckChanged);
			// 
			// GeneralOptionPanel_t
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(theMainTable);
			this.Name = "GeneralOptionPanel_t";
			theMainTable.ResumeLayout(false);
			theMainTable.PerformLayout();
			theLanguageGroup.ResumeLayout(false);
			theResetGroup.ResumeLayout(false);
			this.mWorkspaceGroup.ResumeLayout(false);
			this.mWorkspaceGroup.PerformLayout();
			theDatabaseTableLayout.ResumeLayout(false);
			theDatabaseTableLayout.PerformLayout();
			this.mDatabaseToolstrip.ResumeLayout(false);
			this.mDatabaseToolstrip.PerformLayout();
			theSearchGroup.ResumeLayout(false);
			theSearchGroup.PerformLayout();
			theEditOptionsGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// The library picked in the drop-down becomes the current one. Renaming the current
		/// library (mCurrentDBChanged) counts as a change even when the name is picked again.
		/// </summary>
		public override void UpdateAppOptions(ApplicationOptions_t aOptions, CancelEventArgs e)
		{
			// With nothing selected the cast gives null and the options stay unchanged. Example:
			// current is "A" and the user edits "A" changing only its label, so the dialog returns
			// "A". The names then match, but mCurrentDBChanged is true, so the name is still
			// assigned.
			string myDBName = mDatabaseDropDown.SelectedItem as string;
			if (myDBName != null && (mCurrentDBChanged || aOptions.CurrentDatabaseName != myDBName))
			{
				aOptions.CurrentDatabaseName = myDBName;
				mCurrentDBChanged = false;
			}
		}

		private void HandleAddLibraryClick(object sender, EventArgs e)
		{
			ChooseDatabaseDialog_t myDlg = new ChooseDatabaseDialog_t(Form.ActiveForm);
			// Every result other than Cancel counts as accepted.
			if (myDlg.ShowDialog() != DialogResult.Cancel)
			{
				// The name is appended as given. The list is not checked for an entry with the
				// same name.
				this.mDatabaseDropDown.Items.Add(myDlg.DatabaseName);
				this.mDatabaseDropDown.SelectedItem = myDlg.DatabaseName;
			}
		}

		private void HandleEditLibraryClick(object sender, EventArgs e)
		{
			if (mDatabaseDropDown.SelectedItem is string)
			{
				string myDBName = mDatabaseDropDown.SelectedItem as string;
				string myLibraryLabel = string.Empty;
				// UserDatabaseNames is keyed by library name. A name without an entry opens the
				// dialog with an empty label.
				if (Module1.GetUserSettings().ApplicationOptions.UserDatabaseNames.ContainsKey(myDBName))
				{
					myLibraryLabel = Module1.GetUserSettings().ApplicationOptions.UserDatabaseNames[myDBName];
				}
				ChooseDatabaseDialog_t myDlg = new ChooseDatabaseDialog_t(Form.ActiveForm, myDBName, myLibraryLabel);
				if (myDlg.ShowDialog() != DialogResult.Cancel)
				{
					// The old entry is removed and the returned name appended, so even an
					// unchanged name moves to the end of the list.
					mDatabaseDropDown.Items.Remove(myDBName);
					if (Module1.GetUserSettings().ApplicationOptions.CurrentDatabaseName == myDBName)
					{
						// Read before the new name is added. UpdateAppOptions then writes the new
						// name even if it equals the stored one.
						mCurrentDBChanged = true;
					}
					this.mDatabaseDropDown.Items.Add(myDlg.DatabaseName);
					this.mDatabaseDropDown.SelectedItem = myDlg.DatabaseName;
				}
			}
		}

		/// <summary>
		/// Any library can be edited; only one that is not the current library can be deleted or
		/// switched to.
		/// </summary>
		private void HandleSelectedDatabaseIndexChanged(object sender, EventArgs e)
		{
			string myDBName = mDatabaseDropDown.SelectedItem as string;
			// Compared with the current name in the user settings, not with any name still waiting
			// in this panel.
			bool isOther = myDBName != null && myDBName != Module1.GetUserSettings().ApplicationOptions.CurrentDatabaseName;
			mEditLibrarytoolStripButton.Enabled = myDBName != null;
			mDeleteLibrarytoolStripButton.Enabled = isOther;
			mSwitchToLibraryToolstripButton.Enabled = isOther;
		}

		/// <summary>
		/// The selected library leaves the list and the user settings; the current library
		/// cannot be deleted.
		/// </summary>
		private void HandleDeleteLibraryClick(object sender, EventArgs e)
		{
			string myDBName = mDatabaseDropDown.SelectedItem as string;
			ApplicationOptions_t myOptions = Module1.GetUserSettings().ApplicationOptions;
			if (myDBName == null || myDBName == myOptions.CurrentDatabaseName)
			{
				return;
			}
			// The name leaves the settings dictionary here, at once, not through UpdateAppOptions.
			if (myOptions.UserDatabaseNames != null)
			{
				myOptions.UserDatabaseNames.Remove(myDBName);
			}
			mDatabaseDropDown.Items.Remove(myDBName);
			// Selection falls back to the current library, which this method never removes.
			mDatabaseDropDown.SelectedItem = myOptions.CurrentDatabaseName;
			// Called directly so the buttons are refreshed even if the selection setter raises no
			// change event.
			HandleSelectedDatabaseIndexChanged(sender, e);
		}

		/// <summary>
		/// The selected library becomes the current one at once.
		/// </summary>
		private void HandleSwitchToLibraryClick(object sender, EventArgs e)
		{
			string myDBName = mDatabaseDropDown.SelectedItem as string;
			if (myDBName != null)
			{
				// Written straight into the user settings. mCurrentDBChanged is then cleared,
				// since the settings already name this library.
				Module1.GetUserSettings().ApplicationOptions.CurrentDatabaseName = myDBName;
				mCurrentDBChanged = false;
				// The selection now equals the current library, so delete and switch become
				// disabled.
				HandleSelectedDatabaseIndexChanged(sender, e);
			}
		}

		private void HandleAllowOnlineSearchCheckChanged(object aSender, EventArgs aArgs)
		{
			// Each of the three check-box handlers writes its value to the user settings on every
			// change. InitializeComponent sets Checked before attaching the handlers, so building
			// the page writes nothing.
			Module1.GetUserSettings().AllowOnlineSearch = this.mAllowOnlineSearchCheckBox.Checked;
		}

		private void HandleUseAltToEditCheckChanged(object aSender, EventArgs aArgs)
		{
			Module1.GetUserSettings().ApplicationOptions.UseAltToEditInHandTool = this.mUseAltToEditCheckBox.Checked;
		}

		private void HandleUseAltToEditWarningsCheckChanged(object aSender, EventArgs aArgs)
		{
			Module1.GetUserSettings().ApplicationOptions.AllowUseAltToEditWarning = this.mShowNoAltWarning.Checked;
		}
		#endregion

	}
}
