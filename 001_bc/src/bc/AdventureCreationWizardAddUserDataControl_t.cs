/*
 * A wizard page that shows an adventure's user data in a list and turns its three buttons into the
 * page's own annotation, photo and video events, so the owner decides what adding each kind means.
 * DisplayContent passes the adventure to the list and ClearContent empties it, and each show or
 * hide resets the tool belt to its default tool.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
   class AdventureCreationWizardAddUserDataControl_t : WizardControl_t
   {
      /// <summary>
      /// Each event starts with an empty delegate, so the handlers below can raise it without a
      /// null check even when nobody has subscribed.
      /// </summary>
      public event EventHandler AddAnnotationClick = delegate { };
      public event EventHandler AddPhotoClick = delegate { };
      public event EventHandler AddVideoClick = delegate { };


      WizardDialogIntf_t mWizard;
      Adventure_t mAdventure;

      Label mDescription;
      AdventureUserDataList_t mList;
      Button mAnnotationButton;
      Button mPhotoButton;
      Button mVideoButton;
      ToolTip mToolTip;
      IContainer components;

      /// <summary>
      /// The page of the wizard where the user adds notes, photos and videos to the adventure.
      /// </summary>
      public AdventureCreationWizardAddUserDataControl_t(WizardDialogIntf_t aWizard)
      {
         mWizard = aWizard;
         InitializeComponent();
      }

      /// <summary>
      /// Shows the user data of the adventure the wizard passes in.
      /// </summary>
      public override void DisplayContent(object aObject)
      {
         // The cast throws InvalidCastException if the wizard passes anything other than an
         // Adventure_t.
         mAdventure = (Adventure_t)aObject;
         mList.DisplayContent(mAdventure);
      }

      public override void ClearContent()
      {
         mList.ClearContent();
      }

      protected override void OnVisibleChanged(EventArgs e)
      {
         // OnVisibleChanged runs when the page is shown and when it is hidden, so the default tool
         // is forced in both cases.
         Module1.GetToolBelt().ForceSelect(ToolBelt_t.DefaultType);

         base.OnVisibleChanged(e);
      }

      void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdventureCreationWizardAddUserDataControl_t));
         this.mDescription = new System.Windows.Forms.Label();
         this.mList = new AdventureUserDataList_t();
         this.mAnnotationButton = new System.Windows.Forms.Button();
         this.mVideoButton = new System.Windows.Forms.Button();
         this.mPhotoButton = new System.Windows.Forms.Button();
         this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
         System.Windows.Forms.TableLayoutPanel mMainLayout;
         System.Windows.Forms.TableLayoutPanel mButtonLayout;
         mMainLayout = new System.Windows.Forms.TableLayoutPanel();
         mButtonLayout = new System.Windows.Forms.TableLayoutPanel();
         mMainLayout.SuspendLayout();
         mButtonLayout.SuspendLayout();
         this.SuspendLayout();
         // 
         // theMainLayout
         // 
         resources.ApplyResources(mMainLayout, "theMainLayout");
         mMainLayout.Controls.Add(this.mDescription, 0, 0);
         mMainLayout.Controls.Add(this.mList, 0, 1);
         mMainLayout.Controls.Add(mButtonLayout, 0, 2);
         mMainLayout.Name = "theMainLayout";
         // 
         // mDescription
         // 
         resources.ApplyResources(this.mDescription, "mDescription");
         this.mDescription.Name = "mDescription";
         // 
         // mList
         // 
         resources.ApplyResources(this.mList, "mList");
         this.mList.HideSelection = false;
         this.mList.Name = "mList";
         this.mList.Sorting = System.Windows.Forms.SortOrder.Ascending;
         this.mList.UseCompatibleStateImageBehavior = false;
         // 
         // theButtonLayout
         // 
         resources.ApplyResources(mButtonLayout, "theButtonLayout");
         mButtonLayout.Controls.Add(this.mAnnotationButton, 0, 0);
         mButtonLayout.Controls.Add(this.mVideoButton, 2, 0);
         mButtonLayout.Controls.Add(this.mPhotoButton, 1, 0);
         mButtonLayout.Name = "theButtonLayout";
         // 
         // mAnnotationButton
         // 
         resources.ApplyResources(this.mAnnotationButton, "mAnnotationButton");
         this.mAnnotationButton.Name = "mAnnotationButton";
         this.mAnnotationButton.UseVisualStyleBackColor = true;
         this.mAnnotationButton.Click += new System.EventHandler(this.HandleAnnotationButtonClick);
         // 
         // mVideoButton
         // 
         resources.ApplyResources(this.mVideoButton, "mVideoButton");
         this.mVideoButton.Name = "mVideoButton";
         this.mVideoButton.UseVisualStyleBackColor = true;
         this.mVideoButton.Click += new System.EventHandler(this.HandleVideoButtonClick);
         // 
         // mPhotoButton
         // 
         resources.ApplyResources(this.mPhotoButton, "mPhotoButton");
         this.mPhotoButton.Name = "mPhotoButton";
         this.mPhotoButton.UseVisualStyleBackColor = true;
         this.mPhotoButton.Click += new System.EventHandler(this.HandlePhotoButtonClick);
         // 
         // $this
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(mMainLayout);
         this.Name = "AdventureCreationWizardAddUserDataControl_t";
         mMainLayout.ResumeLayout(false);
         mMainLayout.PerformLayout();
         mButtonLayout.ResumeLayout(false);
         mButtonLayout.PerformLayout();
         this.ResumeLayout(false);
      }

      void HandleDeleteButtonClick(object sender, EventArgs e)
      {
         mList.PerformDeletion();
      }

      void HandleAnnotationButtonClick(object sender, EventArgs e)
      {
         // The page, not the button, is passed as sender, so subscribers see which page raised the
         // event.
         AddAnnotationClick(this, e);
      }

      void HandlePhotoButtonClick(object sender, EventArgs e)
      {
         AddPhotoClick(this, e);
      }

      void HandleVideoButtonClick(object sender, EventArgs e)
      {
         AddVideoClick(this, e);
      }
   }
}
