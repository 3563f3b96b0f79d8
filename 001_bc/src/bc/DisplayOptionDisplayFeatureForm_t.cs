using System;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The activity profile's map display features, one checked row each: a checked feature is
	/// shown on the map. The list is the profile's native vector of display features (52 bytes
	/// each: the name a native string at 20, the shown flag the byte at 48); edits stay in the
	/// rows until SaveDisplayFeatureListChanges writes them into a list.
	/// </summary>
	internal class DisplayOptionDisplayFeatureForm_t : BaseAppForm_t
	{
		private const int kFeatureSize = 52;
		private const int kNameOffset = 20;
		private const int kShownOffset = 48;

		private readonly ListView mFeatures;

		public unsafe DisplayOptionDisplayFeatureForm_t(Form aOwner, Standard.NativeVector* aDisplayFeatureList) : base(aOwner)
		{
			Text = "Map Display Features";
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			Width = 360;
			Height = 420;

			mFeatures = new ListView();
			mFeatures.Dock = DockStyle.Fill;
			mFeatures.View = View.Details;
			mFeatures.CheckBoxes = true;
			mFeatures.FullRowSelect = true;
			mFeatures.HeaderStyle = ColumnHeaderStyle.None;
			mFeatures.Columns.Add(string.Empty, 320);

			Button theClose = new Button();
			theClose.Text = "Close";
			theClose.Dock = DockStyle.Bottom;
			theClose.DialogResult = DialogResult.OK;
			AcceptButton = theClose;
			CancelButton = theClose;
			Controls.Add(mFeatures);
			Controls.Add(theClose);

			ChangeDisplayFeatures(aDisplayFeatureList);
		}

		/// <summary>
		/// Shows the features of another list (another profile), dropping edits not saved.
		/// </summary>
		public unsafe void ChangeDisplayFeatures(Standard.NativeVector* aDisplayFeatureList)
		{
			mFeatures.BeginUpdate();
			mFeatures.Items.Clear();
			int theCount = FeatureCount(aDisplayFeatureList);
			for (int i = 0; i < theCount; i++)
			{
				byte* theFeature = Feature(aDisplayFeatureList, i);
				ListViewItem theItem = new ListViewItem(Module1.ToManagedString((Standard.NativeString*)(theFeature + kNameOffset)));
				theItem.Checked = *(theFeature + kShownOffset) != 0;
				mFeatures.Items.Add(theItem);
			}
			mFeatures.EndUpdate();
		}

		/// <summary>
		/// Writes each row's check into the shown flag of the feature at the same place in the list.
		/// </summary>
		public unsafe void SaveDisplayFeatureListChanges(Standard.NativeVector* aDisplayFeatureList)
		{
			int theCount = Math.Min(FeatureCount(aDisplayFeatureList), mFeatures.Items.Count);
			for (int i = 0; i < theCount; i++)
			{
				*(Feature(aDisplayFeatureList, i) + kShownOffset) = (byte)(mFeatures.Items[i].Checked ? 1 : 0);
			}
		}

		/// <summary>
		/// The vector holds its first and end element pointers as 32-bit values at 0 and 4.
		/// </summary>
		private static unsafe int FeatureCount(Standard.NativeVector* aList)
		{
			if (aList == null)
			{
				return 0;
			}
			return (*(int*)((byte*)aList + 4) - *(int*)aList) / kFeatureSize;
		}

		private static unsafe byte* Feature(Standard.NativeVector* aList, int aIndex)
		{
			return (byte*)(*(int*)aList) + aIndex * kFeatureSize;
		}
	}
}
