using System;
using System.IO;
using System.Windows.Forms;

namespace bc
{
	partial class ChooseDatabaseDialog_t
	{
		/// <summary>
		/// Asks for a new library: its name and the folder that holds it.
		/// </summary>
		public ChooseDatabaseDialog_t(Form aOwner) : this(aOwner, string.Empty, string.Empty)
		{
		}

		/// <summary>
		/// Edits the library aName, whose folder is aLocation.
		/// </summary>
		public ChooseDatabaseDialog_t(Form aOwner, string aName, string aLocation) : base(aOwner)
		{
			InitializeComponent();
			m_lastName = aName;
			m_databaseNameTextbox.Text = aName;
			m_databaseLocationTextBox.Text = aLocation;
		}

		private void HandleDatabaseLocationClicked(object sender, EventArgs e)
		{
			using (FolderBrowserDialog vDialog = new FolderBrowserDialog())
			{
				vDialog.SelectedPath = m_databaseLocationTextBox.Text;
				if (vDialog.ShowDialog(this) == DialogResult.OK)
				{
					m_databaseLocationTextBox.Text = vDialog.SelectedPath;
				}
			}
		}

		/// <summary>
		/// A library needs a name that no other library has; its folder is kept under its name
		/// in the user settings (a renamed library leaves its old name behind). A refused name
		/// keeps the dialog open.
		/// </summary>
		private void HandleOkClicked(object sender, EventArgs e)
		{
			string vName = DatabaseName.Trim();
			var vNames = Module1.GetUserSettings().ApplicationOptions.UserDatabaseNames;
			if (vName.Length == 0 || vName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || (vName != m_lastName && vNames != null && vNames.ContainsKey(vName)))
			{
				DialogResult = DialogResult.None;
				m_databaseNameTextbox.Focus();
				return;
			}
			m_databaseNameTextbox.Text = vName;
			if (vNames == null)
			{
				vNames = new System.Collections.Generic.Dictionary<string, string>();
				Module1.GetUserSettings().ApplicationOptions.UserDatabaseNames = vNames;
			}
			if (!string.IsNullOrEmpty(m_lastName) && m_lastName != vName)
			{
				vNames.Remove(m_lastName);
			}
			vNames[vName] = DatabaseLocation;
		}
	}
}
