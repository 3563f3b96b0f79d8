using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// What the list and ADM file selection dialogs do alike: offer the existing groups in a combo
	/// box or a new one to be named, and hand back the one chosen.
	/// </summary>
	internal static class GroupChoice_t
	{
		/// <summary>
		/// Lists aGroups (none when null) in aCombo with the first chosen; with none listed, only a
		/// new one can be named.
		/// </summary>
		public static void Offer(IEnumerable<DisplayGroup_t> aGroups, ComboBox aCombo, RadioButton aExistingButton, RadioButton aNewButton)
		{
			if (aGroups != null)
			{
				foreach (DisplayGroup_t vGroup in aGroups)
				{
					aCombo.Items.Add(vGroup);
				}
			}
			bool vHasGroups = aCombo.Items.Count > 0;
			if (vHasGroups)
			{
				aCombo.SelectedIndex = 0;
			}
			aExistingButton.Enabled = vHasGroups;
			aCombo.Enabled = vHasGroups;
			aExistingButton.Checked = vHasGroups;
			aNewButton.Checked = !vHasGroups;
		}

		/// <summary>
		/// The chosen group, or a new one of the typed name made by aCreate; null with nothing
		/// chosen and no name typed.
		/// </summary>
		public static DisplayGroup_t Pick(RadioButton aExistingButton, ComboBox aCombo, TextBox aNewName, Func<string, DisplayGroup_t> aCreate)
		{
			if (aExistingButton.Checked)
			{
				return aCombo.SelectedItem as DisplayGroup_t;
			}
			if (aNewName.Text.Trim().Length > 0)
			{
				return aCreate(aNewName.Text.Trim());
			}
			return null;
		}
	}
}
