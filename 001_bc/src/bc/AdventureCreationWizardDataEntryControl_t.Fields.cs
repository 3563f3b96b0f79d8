using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace bc
{
   partial class AdventureCreationWizardDataEntryControl_t
   {
      /// <summary>
      /// Shows the adventure's activity: picked in the list when it is one of its activities,
      /// otherwise written in the text box beside it (where it is typed while the list is empty).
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
            mActivityTextBox.TextChanged -= HandleActivityChanged;
            mActivityTextBox.Text = activity;
            mActivityTextBox.TextChanged += HandleActivityChanged;
            mActivityTextBox.Visible = activity.Length > 0 || mActivityComboBox.Items.Count == 0;
         }
      }

      /// <summary>
      /// An activity typed in the text box (the list offers none here) is written as the name is.
      /// </summary>
      unsafe void HandleActivityChanged(object sender, System.EventArgs e)
      {
         mErrorToolTip.Hide(this);
         using (new NativeInterop.Detach_t(Module1.GetAdventureManager().AdventureEvents, "AdventureMetadataUpdated", new AdventureMetadataEventHandler_t(HandleMetadataUpdated)))
         {
            Module1.SetAdventureActivity(mAdventure.Adventure, mActivityTextBox.Text);
            RestartSaveTimer();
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
         /// <summary>
      /// The name is written to the adventure as it is typed; the save follows when typing
      /// pauses.
      /// </summary>
      unsafe void HandleNameChanged(object sender, System.EventArgs e)
      {
         mErrorToolTip.Hide(this);
         using (new NativeInterop.Detach_t(Module1.GetAdventureManager().AdventureEvents, "AdventureMetadataUpdated", new AdventureMetadataEventHandler_t(HandleMetadataUpdated)))
         {
            Module1.SetAdventureName(mAdventure.Adventure, mNameTextBox.Text);
            RestartSaveTimer();
         }
      }

      /// <summary>
      /// As the name; the text box's line breaks are stored as plain "\n", as SetDescription reads
      /// them.
      /// </summary>
      unsafe void HandleDescriptionChanged(object sender, System.EventArgs e)
      {
         mErrorToolTip.Hide(this);
         using (new NativeInterop.Detach_t(Module1.GetAdventureManager().AdventureEvents, "AdventureMetadataUpdated", new AdventureMetadataEventHandler_t(HandleMetadataUpdated)))
         {
            Module1.SetAdventureDescription(mAdventure.Adventure, mDescriptionTextbox.Text.Replace("\r\n", "\n"));
            RestartSaveTimer();
         }
      }

      /// <summary>
      /// The typed tag joins the tags (once) and the box empties; the tags are saved at once.
      /// </summary>
      void HandleAddTagClick(object sender, System.EventArgs e)
      {
         mErrorToolTip.Hide(this);
         string tag = mNewTagTextBox.Text.Trim();
         if (tag.Length > 0 && !mTagBox.Contains(tag))
         {
            mTagBox.Add(new NativeInterop.TagPair(tag, tag));
            this.SaveTags();
         }
         mNewTagTextBox.Text = string.Empty;
      }

      /// <summary>
      /// The tag box's tags become the adventure's.
      /// </summary>
      unsafe void SaveTags()
      {
         var tags = new List<string>();
         foreach (NativeInterop.TagPair pair in mTagBox.Tags)
         {
            tags.Add(pair.Second);
         }
         using (new NativeInterop.Detach_t(Module1.GetAdventureManager().AdventureEvents, "AdventureMetadataUpdated", new AdventureMetadataEventHandler_t(HandleMetadataUpdated)))
         {
            Module1.SetAdventureTags(mAdventure.Adventure, tags);
         }
      }

      /// <summary>
      /// An adventure needs a tag, as it needs a name, description and activity: with none the
      /// error shows at the new-tag box and true is returned.
      /// </summary>
      bool SetTagErrors()
      {
         if (mTagBox.Tags.Count == 0)
         {
            this.ErrorToolTip(Module1.GetResourceManager().GetString("Please add a tag for the adventure."), mNewTagTextBox);
            return true;
         }
         return false;
      }

      /// <summary>
      /// Stop then Start restarts the full interval, so a burst of edits ends in one save.
      /// </summary>
      void RestartSaveTimer()
      {
         if (mSaveTimer != null)
         {
            mSaveTimer.Stop();
            mSaveTimer.Start();
         }
      }
   }
}
