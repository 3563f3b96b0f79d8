/*
 * A wizard page that edits an adventure's metadata: name, description, difficulty, activity, tags
 * and cover photo. Each Set method copies one field from the native metadata into its control with
 * that control's change handler detached, so filling the control is not read back as a user edit.
 * User edits are written to the adventure and restart a one-second timer whose tick writes all
 * dirty adventures, so a burst of edits ends in one save. Metadata updates from the adventure
 * manager are routed by type to the matching Set method. HasValidData reports the first invalid
 * field in a tooltip beside its control.
 */
using adv;
using NativeInterop;
using Standard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
   partial class AdventureCreationWizardDataEntryControl_t : WizardControl_t
   {
      /// <summary>
      /// Raised when either the cover photo or its button is clicked, after the error tooltip is
      /// hidden; the owner chooses the new photo.
      /// </summary>
      public event EventHandler ChangeCoverPhotoClick = delegate { };

      /// <summary>
      /// Each edit stops and starts this timer, so the save runs 1000 ms after the most recent
      /// edit.
      /// </summary>
      Timer mSaveTimer;
      ToolTip mErrorToolTip;

      WizardDialogIntf_t mWizard;
      Adventure_t mAdventure;

      IContainer components;
      Label mCoverPhotoLabel;
      PictureBox mCoverPhoto;
      Button mChangeCoverPhotoButton;
      Label mTitleLabel;
      TextBox mNameTextBox;
      Label mDescriptionLabel;
      TextBox mDescriptionTextbox;
      /// <summary>
      /// Shown in the wizard's tooltip while the description box has focus, and hidden when it
      /// loses focus.
      /// </summary>
      string mDescriptionTextboxHint;
      Label mDifficultyLabel;
      ComboBox mDifficultyComboBox;
      Label mActivityLabel;
      ComboBox mActivityComboBox;
      TextBox mActivityTextBox;
      Label mTagsLabel;
      TagBox_t mTagBox;
      TextBox mNewTagTextBox;
      Button mAddTagButton;

      /// <summary>
      /// The page of the wizard where the user names and describes the adventure. Edits are
      /// written to the adventure as they are made and saved a moment after the last one; the
      /// page follows metadata changes made elsewhere.
      /// </summary>
      public unsafe AdventureCreationWizardDataEntryControl_t(WizardDialogIntf_t aWizard)
      {
         mWizard = aWizard;
         components = new Container();
         InitializeComponent();
         mErrorToolTip = new ToolTip(components);
         mSaveTimer = new Timer(components);
         mSaveTimer.Interval = 1000;
         mSaveTimer.Tick += HandleSaveTimerTick;
         mDescriptionTextboxHint = "Tell others what the adventure is about: where it goes and what there is to see.";
         mTagBox.RemoveClick += HandleRemoveTagClick;
         // Because the manager holds this handler, Dispose must remove it, or updates would keep
         // reaching a disposed page.
         Module1.GetAdventureManager().AdventureEvents.AdventureMetadataUpdated += new AdventureMetadataEventHandler_t(HandleMetadataUpdated);
      }

      /// <summary>
      /// The edits made since the last save are written.
      /// </summary>
      void HandleSaveTimerTick(object sender, EventArgs e)
      {
         // Stopping first makes the tick run once; only the next edit starts the timer again.
         mSaveTimer.Stop();
         Module1.GetAdventureManager().WriteDirtyAdventures();
      }

      /// <summary>
      /// A pending save is written, the page stops following the metadata and its timer and
      /// tooltip go.
      /// </summary>
      protected override unsafe void Dispose(bool aDisposing)
      {
         if (aDisposing)
         {
            try
            {
               // A new delegate over the same target and method compares equal, so this removes
               // the handler added in the constructor.
               Module1.GetAdventureManager().AdventureEvents.AdventureMetadataUpdated -= new AdventureMetadataEventHandler_t(HandleMetadataUpdated);
               // An edit made less than a second before disposal is written now rather than lost
               // with the timer.
               if (mSaveTimer != null && mSaveTimer.Enabled)
               {
                  HandleSaveTimerTick(mSaveTimer, EventArgs.Empty);
               }
               if (components != null)
               {
                  components.Dispose();
               }
            }
            finally
            {
               // In finally, so the base control is disposed even if unsubscribing or saving
               // throws.
               base.Dispose(true);
            }
            return;
         }
         base.Dispose(false);
      }

      /// <summary>
      /// Checks name, description, activity and then tags, and stops at the first failure after
      /// showing its message, so only one error tooltip is shown at a time. An activity error is
      /// anchored to whichever activity control is visible. DisplayContent must have run first,
      /// since every check reads mAdventure.
      /// </summary>
      public bool HasValidData()
      {
         string message = null;
         if (!mAdventure.ValidateName(ref message))
         {
            this.ErrorToolTip(message, mNameTextBox);
            return false;
         }
         else if (!mAdventure.ValidateDescription(ref message))
         {
            this.ErrorToolTip(message, mDescriptionTextbox);
            return false;
         }
         else if (!mAdventure.ValidateActivity(ref message))
         {
            if (mActivityTextBox.Visible)
            {
               this.ErrorToolTip(message, mActivityTextBox);
            }
            else
            {
               this.ErrorToolTip(message, mActivityComboBox);
            }

            return false;
         }
         else if (this.SetTagErrors())
         {
            return false;
         }

         return true;
      }

      /// <summary>
      /// Fills every field from the adventure the wizard passes in, as the metadata updates do one
      /// field at a time.
      /// </summary>
      public override void DisplayContent(object aObject)
      {
         // mAdventure is set first because every Set method reads it.
         mAdventure = (Adventure_t)aObject;
         this.SetCoverPhoto();
         this.SetName();
         this.SetDescription();
         this.SetDifficulty();
         this.SetActivity();
         this.SetTags();
      }

      /// <summary>
      /// Nothing is cleared; the controls keep their values until the next DisplayContent
      /// overwrites them.
      /// </summary>
      public override void ClearContent()
      {
      }

      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdventureCreationWizardDataEntryControl_t));
         this.mDescriptionLabel = new System.Windows.Forms.Label();
         this.mDifficultyLabel = new System.Windows.Forms.Label();
         this.mActivityLabel = new System.Windows.Forms.Label();
         this.mTagsLabel = new System.Windows.Forms.Label();
         this.mDifficultyComboBox = new System.Windows.Forms.ComboBox();
         this.mActivityComboBox = new System.Windows.Forms.ComboBox();
         this.mTagBox = new TagBox_t();
         this.mAddTagButton = new System.Windows.Forms.Button();
         this.mNewTagTextBox = new System.Windows.Forms.TextBox();
         this.mActivityTextBox = new System.Windows.Forms.TextBox();
         this.mNameTextBox = new System.Windows.Forms.TextBox();
         this.mDescriptionTextbox = new System.Windows.Forms.TextBox();
         this.mTitleLabel = new System.Windows.Forms.Label();
         this.mCoverPhoto = new System.Windows.Forms.PictureBox();
         this.mChangeCoverPhotoButton = new System.Windows.Forms.Button();
         this.mCoverPhotoLabel = new System.Windows.Forms.Label();
         System.Windows.Forms.TableLayoutPanel mMainLayout;
         System.Windows.Forms.TableLayoutPanel mButtonLayout;
         System.Windows.Forms.TableLayoutPanel mTagLayout;
         System.Windows.Forms.TableLayoutPanel mAddTagLayout;
         System.Windows.Forms.TableLayoutPanel mImageLayout;
         mMainLayout = new System.Windows.Forms.TableLayoutPanel();
         mButtonLayout = new System.Windows.Forms.TableLayoutPanel();
         mTagLayout = new System.Windows.Forms.TableLayoutPanel();
         mAddTagLayout = new System.Windows.Forms.TableLayoutPanel();
         mImageLayout = new System.Windows.Forms.TableLayoutPanel();
         mMainLayout.SuspendLayout();
         mButtonLayout.SuspendLayout();
         mTagLayout.SuspendLayout();
         mAddTagLayout.SuspendLayout();
         mImageLayout.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.mCoverPhoto)).BeginInit();
         this.SuspendLayout();
         // 
         // theMainLayout
         // 
         resources.ApplyResources(mMainLayout, "theMainLayout");
         mMainLayout.Controls.Add(this.mDescriptionLabel, 0, 2);
         mMainLayout.Controls.Add(mButtonLayout, 0, 4);
         mMainLayout.Controls.Add(this.mNameTextBox, 0, 1);
         mMainLayout.Controls.Add(this.mDescriptionTextbox, 0, 3);
         mMainLayout.Controls.Add(this.mTitleLabel, 0, 0);
         mMainLayout.Controls.Add(mImageLayout, 1, 0);
         mMainLayout.Name = "theMainLayout";
         // 
         // mDescriptionLabel
         // 
         resources.ApplyResources(this.mDescriptionLabel, "mDescriptionLabel");
         this.mDescriptionLabel.Name = "mDescriptionLabel";
         // 
         // theButtonLayout
         // 
         resources.ApplyResources(mButtonLayout, "theButtonLayout");
         // Three columns: the tags span the second and third, where the activity text box stands.
         mButtonLayout.ColumnCount = 3;
         mButtonLayout.Controls.Add(this.mDifficultyLabel, 0, 0);
         mButtonLayout.Controls.Add(this.mActivityLabel, 0, 1);
         mButtonLayout.Controls.Add(this.mTagsLabel, 0, 2);
         mButtonLayout.Controls.Add(this.mDifficultyComboBox, 1, 0);
         mButtonLayout.Controls.Add(this.mActivityComboBox, 1, 1);
         mButtonLayout.Controls.Add(mTagLayout, 1, 2);
         mButtonLayout.Controls.Add(this.mActivityTextBox, 2, 1);
         mButtonLayout.Name = "theButtonLayout";
         // 
         // mDifficultyLabel
         // 
         resources.ApplyResources(this.mDifficultyLabel, "mDifficultyLabel");
         this.mDifficultyLabel.Name = "mDifficultyLabel";
         // 
         // mActivityLabel
         // 
         resources.ApplyResources(this.mActivityLabel, "mActivityLabel");
         this.mActivityLabel.Name = "mActivityLabel";
         // 
         // mTagsLabel
         // 
         resources.ApplyResources(this.mTagsLabel, "mTagsLabel");
         this.mTagsLabel.Name = "mTagsLabel";
         // 
         // mDifficultyComboBox
         // 
         this.mDifficultyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.mDifficultyComboBox.FormattingEnabled = true;
         resources.ApplyResources(this.mDifficultyComboBox, "mDifficultyComboBox");
         this.mDifficultyComboBox.Name = "mDifficultyComboBox";
         this.mDifficultyComboBox.Items.AddRange(new object[] { "1", "2", "3", "4", "5" });
         // 
         // mActivityComboBox
         // 
         resources.ApplyResources(this.mActivityComboBox, "mActivityComboBox");
         this.mActivityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.mActivityComboBox.FormattingEnabled = true;
         this.mActivityComboBox.Name = "mActivityComboBox";
         // 
         // theTagLayout
         // 
         resources.ApplyResources(mTagLayout, "theTagLayout");
         mButtonLayout.SetColumnSpan(mTagLayout, 2);
         mTagLayout.Controls.Add(this.mTagBox, 0, 0);
         mTagLayout.Controls.Add(mAddTagLayout, 0, 1);
         mTagLayout.Name = "theTagLayout";
         // 
         // mTagBox
         // 
         resources.ApplyResources(this.mTagBox, "mTagBox");
         this.mTagBox.Name = "mTagBox";
         // 
         // theAddTagLayout
         // 
         resources.ApplyResources(mAddTagLayout, "theAddTagLayout");
         mAddTagLayout.Controls.Add(this.mAddTagButton, 1, 0);
         mAddTagLayout.Controls.Add(this.mNewTagTextBox, 0, 0);
         mAddTagLayout.Name = "theAddTagLayout";
         // 
         // mAddTagButton
         // 
         resources.ApplyResources(this.mAddTagButton, "mAddTagButton");
         this.mAddTagButton.Name = "mAddTagButton";
         this.mAddTagButton.UseVisualStyleBackColor = true;
         this.mAddTagButton.Click += new System.EventHandler(this.HandleAddTagClick);
         // 
         // mNewTagTextBox
         // 
         resources.ApplyResources(this.mNewTagTextBox, "mNewTagTextBox");
         this.mNewTagTextBox.Name = "mNewTagTextBox";
         this.mNewTagTextBox.Leave += new System.EventHandler(this.HandleTextboxLeave);
         this.mNewTagTextBox.Enter += new System.EventHandler(this.HandleNewTagTextBoxEnter);
         // 
         // mActivityTextBox
         // 
         resources.ApplyResources(this.mActivityTextBox, "mActivityTextBox");
         this.mActivityTextBox.Name = "mActivityTextBox";
         // 
         // mNameTextBox
         // 
         resources.ApplyResources(this.mNameTextBox, "mNameTextBox");
         this.mNameTextBox.Name = "mNameTextBox";
         // 
         // mDescriptionTextbox
         // 
         this.mDescriptionTextbox.AcceptsReturn = true;
         resources.ApplyResources(this.mDescriptionTextbox, "mDescriptionTextbox");
         this.mDescriptionTextbox.Name = "mDescriptionTextbox";
         this.mDescriptionTextbox.Leave += new System.EventHandler(this.HandleTextboxLeave);
         this.mDescriptionTextbox.Enter += new System.EventHandler(this.HandleDescriptionTextboxEnter);
         // 
         // mTitleLabel
         // 
         resources.ApplyResources(this.mTitleLabel, "mTitleLabel");
         this.mTitleLabel.Name = "mTitleLabel";
         // 
         // theImageLayout
         // 
         resources.ApplyResources(mImageLayout, "theImageLayout");
         mImageLayout.Controls.Add(this.mCoverPhoto, 0, 2);
         mImageLayout.Controls.Add(this.mChangeCoverPhotoButton, 0, 3);
         mImageLayout.Controls.Add(this.mCoverPhotoLabel, 0, 0);
         mImageLayout.Name = "theImageLayout";
         mMainLayout.SetRowSpan(mImageLayout, 5);
         // 
         // mCoverPhoto
         // 
         this.mCoverPhoto.Cursor = System.Windows.Forms.Cursors.Hand;
         resources.ApplyResources(this.mCoverPhoto, "mCoverPhoto");
         this.mCoverPhoto.Name = "mCoverPhoto";
         this.mCoverPhoto.TabStop = false;
         this.mCoverPhoto.Click += new System.EventHandler(this.HandleChangeCoverPhotoClick);
         // 
         // mChangeCoverPhotoButton
         // 
         resources.ApplyResources(this.mChangeCoverPhotoButton, "mChangeCoverPhotoButton");
         this.mChangeCoverPhotoButton.Name = "mChangeCoverPhotoButton";
         this.mChangeCoverPhotoButton.UseVisualStyleBackColor = true;
         this.mChangeCoverPhotoButton.Click += new System.EventHandler(this.HandleChangeCoverPhotoClick);
         // 
         // mCoverPhotoLabel
         // 
         resources.ApplyResources(this.mCoverPhotoLabel, "mCoverPhotoLabel");
         this.mCoverPhotoLabel.Name = "mCoverPhotoLabel";
         // 
         // $this
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(mMainLayout);
         this.Name = "AdventureCreationWizardDataEntryControl_t";
         mMainLayout.ResumeLayout(false);
         mMainLayout.PerformLayout();
         mButtonLayout.ResumeLayout(false);
         mButtonLayout.PerformLayout();
         mTagLayout.ResumeLayout(false);
         mTagLayout.PerformLayout();
         mAddTagLayout.ResumeLayout(false);
         mAddTagLayout.PerformLayout();
         mImageLayout.ResumeLayout(false);
         mImageLayout.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.mCoverPhoto)).EndInit();
         this.ResumeLayout(false);
      }

      /// <summary>
      /// Anchors the tooltip at a percentage of the control's size: 50 and 100 on a 200×20 control
      /// give the point (100, 20). The wizard's hint tooltip is hidden first so the two do not
      /// overlap, and the error stays up for 20 seconds.
      /// </summary>
      void ErrorToolTip(string aMessage, Control aControl, double aHorizontalPositionPercent, double aVerticalPositionPercent)
      {
         if (string.IsNullOrEmpty(aMessage))
         {
            mErrorToolTip.Hide(this);
         }

         if (mWizard.ToolTip != null)
         {
            mWizard.ToolTip.Hide(this);
         }

         Point showPoint = new Point((int)(aControl.Width * (aHorizontalPositionPercent / 100.0)), (int)(aControl.Height * (aVerticalPositionPercent / 100.0)));
         mErrorToolTip.Show(aMessage, aControl, showPoint, 20000);
      }

      /// <summary>
      /// Anchors the tooltip at the control's top-right corner.
      /// </summary>
      void ErrorToolTip(string aMessage, Control aControl)
      {
         if (string.IsNullOrEmpty(aMessage))
         {
            mErrorToolTip.Hide(this);
         }

         if (mWizard.ToolTip != null)
         {
            mWizard.ToolTip.Hide(this);
         }

         Point showPoint = new Point(aControl.Width, 0);
         mErrorToolTip.Show(aMessage, aControl, showPoint, 20000);
      }

      unsafe void SetDescription()
      {
         // Without detaching, setting Text would run HandleDescriptionChanged, write the same
         // value back and start a save.
         this.mDescriptionTextbox.TextChanged -= this.HandleDescriptionChanged;

         NativeString* nativeDescription = Module1.GetMetadataDescription(&mAdventure.Adventure->Metadata);
         // The native text separates lines with "\n", which the Windows text box needs as "\r\n"
         // to break lines: "a\nb" becomes "a\r\nb".
         string description = Module1.ToManagedString(nativeDescription).Replace("\n", "\r\n");
         this.mDescriptionTextbox.Text = description;

         this.mDescriptionTextbox.TextChanged += this.HandleDescriptionChanged;

         // Setting Text puts the caret at the start, so a user typing in the box has it moved back
         // to the end.
         if (this.mDescriptionTextbox.Focused)
         {
            this.mDescriptionTextbox.SelectionStart = this.mDescriptionTextbox.Text.Length;
         }
      }

      unsafe void SetDifficulty()
      {
         this.mDifficultyComboBox.SelectedIndexChanged -= this.HandleDifficultySelectedIndexChanged;

         // Stored difficulties 1 to 5 map to indexes 0 to 4, and clamping keeps any other value
         // valid: 0 gives -1 and then 0 ("1"), and 9 gives 8 and then 4 ("5").
         int index = (int)Module1.GetMetadataDifficulty(&mAdventure.Adventure->Metadata) - 1;
         index = Math.Max(index, 0);
         index = Math.Min(index, 4);
         this.mDifficultyComboBox.SelectedIndex = index;

         this.mDifficultyComboBox.SelectedIndexChanged += this.HandleDifficultySelectedIndexChanged;
      }

      void SetName()
      {
         this.mNameTextBox.TextChanged -= this.HandleNameChanged;

         this.mNameTextBox.Text = mAdventure.Name;

         this.mNameTextBox.TextChanged += this.HandleNameChanged;

         if (this.mNameTextBox.Focused)
         {
            this.mNameTextBox.SelectionStart = this.mNameTextBox.Text.Length;
         }
      }

      unsafe void HandleMetadataUpdated(adv.Adventure_t* aAdventure, MetadataType_t aMetaDataType)
      {
         // Any pending save is cancelled here, and its tick does not run until another edit on
         // this page starts the timer again.
         if (mSaveTimer != null)
         {
            mSaveTimer.Stop();
         }

         switch (aMetaDataType)
         {
            case MetadataType_t.MetadataType_Description:
               this.SetDescription();
               break;
            case MetadataType_t.MetadataType_Name:
               this.SetName();
               break;
            case MetadataType_t.MetadataType_Activity:
               this.SetActivity();
               break;
            case MetadataType_t.MetadataType_Tags:
               this.SetTags();
               break;
            case MetadataType_t.MetadataType_Difficulty:
               this.SetDifficulty();
               break;
            // No control on this page shows the link.
            case MetadataType_t.MetadataType_Link:
               {
                  // Do nothing
               }
               break;
            case MetadataType_t.MetadataType_CoverPhoto:
               this.SetCoverPhoto();
               break;
         }
      }

      void HandleRemoveTagClick(object sender, EventArgs e)
      {
         // The sender must be the TagPair whose remove button was clicked, or the cast throws;
         // SaveTags then writes the remaining tags.
         TagPair tagBox = (TagPair)sender;
         mTagBox.Remove(tagBox);
         this.SaveTags();
      }

      void HandleChangeCoverPhotoClick(object sender, EventArgs e)
      {
         mErrorToolTip.Hide(this);
         ChangeCoverPhotoClick(this, e);
      }

      void HandleDescriptionTextboxEnter(object sender, EventArgs e)
      {
         Rectangle descriptionBounds = mDescriptionTextbox.Bounds;
         Point showPoint = new Point(descriptionBounds.Right, descriptionBounds.Top);
         // An int.MaxValue duration keeps the hint up until HandleTextboxLeave hides it; the point
         // is in page coordinates, at the description box's top-right corner.
         mWizard.ToolTip.Show(mDescriptionTextboxHint, this, showPoint, int.MaxValue);
      }

      void HandleTextboxLeave(object sender, EventArgs e)
      {
         mWizard.ToolTip.Hide(this);
      }

      unsafe void HandleDifficultySelectedIndexChanged(object sender, EventArgs e)
      {
         mErrorToolTip.Hide(this);
         // Maps the combo box index (0 to 4) back to a difficulty (1 to 5).
         uint newDifficulty = (uint)(mDifficultyComboBox.SelectedIndex + 1);

         // Selecting the value already stored writes nothing and starts no save.
         if (Module1.GetMetadataDifficulty(&mAdventure.Adventure->Metadata) != newDifficulty)
         {
            Detach_t eventDetacher = new Detach_t(Module1.GetAdventureManager().AdventureEvents, "AdventureMetadataUpdated", new AdventureMetadataEventHandler_t(HandleMetadataUpdated));
            using (eventDetacher)
            {
               Module1.SetAdventureDifficulty(mAdventure.Adventure, newDifficulty);

               // The restart comes after the write, so an update raised by the write, which stops
               // the timer in HandleMetadataUpdated, cannot cancel this save.
               mSaveTimer.Stop();
               mSaveTimer.Start();
            }
         }
      }

      void HandleNewTagTextBoxEnter(object sender, EventArgs e)
      {
         mErrorToolTip.Hide(this);
      }
   }
}
