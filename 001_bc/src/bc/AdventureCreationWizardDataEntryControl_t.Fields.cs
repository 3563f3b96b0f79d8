using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace bc
{
   partial class AdventureCreationWizardDataEntryControl_t
   {
      /// <summary>
      /// Shows the adventure's activity: picked in the list when it is one of its activities,
      /// otherwise written in the text box beside it.
      /// </summary>
      unsafe void SetActivity()
      {
         string activity = Module1.ToManagedString(Module1.GetMetadataActivity(&mAdventure.Adventure->Metadata));
         int index = -1;
         for (int i = 0; i < mActivityComboBox.Items.Count; i++)
         {
            ActivityComboBoxItem_t item = mActivityComboBox.Items[i] as ActivityComboBoxItem_t;
            string text = item != null ? item.mActivityTypeString : mActivityComboBox.Items[i].ToString();
            if (text == activity)
            {
               index = i;
               break;
            }
         }
         if (index >= 0)
         {
            mActivityComboBox.SelectedIndex = index;
            mActivityTextBox.Visible = false;
         }
         else
         {
            mActivityTextBox.Text = activity;
            mActivityTextBox.Visible = activity.Length > 0;
         }
      }

      /// <summary>
      /// Shows the adventure's tags in the tag box.
      /// </summary>
      unsafe void SetTags()
      {
         var tags = new List<NativeInterop.TagPair>();
         foreach (string tag in Module1.GetMetadataTags(&mAdventure.Adventure->Metadata))
         {
            tags.Add(new NativeInterop.TagPair(tag, tag));
         }
         mTagBox.Set(tags);
      }

      /// <summary>
      /// Shows the adventure's cover photo, or none when it has no photo file.
      /// </summary>
      unsafe void SetCoverPhoto()
      {
         string path = Module1.GetMetadataCoverPhoto(&mAdventure.Adventure->Metadata);
         Image old = mCoverPhoto.Image;
         mCoverPhoto.Image = !string.IsNullOrEmpty(path) && File.Exists(path) ? Image.FromFile(path) : null;
         if (old != null)
         {
            old.Dispose();
         }
      }
   }
}
