/*
 * Wizard page where the user picks the album to upload to. SetDefaultState has the parent dialog
 * fill the album list. Back returns to the dialog's ServiceSelectPage, and Next uploads the
 * pictures into the selected album's Id. Next does nothing when no album is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using clr;
using bc;

namespace BaseCamp.Client
{
    internal partial class PhotoShareAlbumSelectionPage_t : WizardPage_t
    {
        #region Member Variables
        private System.ComponentModel.IContainer components;
        
        private void ReleaseResources()
        {
            // The components container may never have been created, hence the null check.
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }
        private PhotoAlbumList_t mAlbumsListView;
        private PhotoShareDialog_t mParentDialog;

        #endregion

        public PhotoShareAlbumSelectionPage_t(PhotoShareDialog_t aParentDialog)
        {
            // The parent is stored before InitializeComponent so it is set even if a later step
            // throws.
            this.mParentDialog = aParentDialog;
            bool succeeded = false;
            try
            {
                InitializeComponent();
                succeeded = true;
            }
            finally
            {
                if (!succeeded)
                {
                    base.Dispose(true);
                }
            }
        }

        public override void SetDefaultState()
        {
            // Refills the list each time the page is reset; FillAlbums then selects the first
            // album.
            this.mParentDialog.InitializeAlbums(this.mAlbumsListView);
        }

        public override bool EnableBack()
        {
            return true;
        }

        public override bool EnableNext()
        {
            return true;
        }

        public override bool EnableCancel()
        {
            return true;
        }

        public override void HandleBackClicked(Object sender, EventArgs e)
        {
            this.mParentDialog.ShowPage(this.mParentDialog.ServiceSelectPage);
        }

        public override void HandleNextClicked(Object sender, EventArgs e)
        {
            // Without this check, SelectedPhotoAlbum would index an empty selection and throw.
            if (this.mAlbumsListView.SelectedItems.Count > 0)
            {
                this.mParentDialog.UploadPictures(this.mAlbumsListView.SelectedPhotoAlbum().Id);
            }
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.TableLayoutPanel theMainLayout;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoShareAlbumSelectionPage_t));
            System.Windows.Forms.ColumnHeader theAlbumHeader;
            System.Windows.Forms.Label theIntroLabel;
            this.mAlbumsListView = new PhotoAlbumList_t();
            theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            theAlbumHeader = new System.Windows.Forms.ColumnHeader();
            theIntroLabel = new System.Windows.Forms.Label();
            theMainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(this.mAlbumsListView, 0, 1);
            theMainLayout.Controls.Add(theIntroLabel, 0, 0);
            theMainLayout.Name = "theMainLayout";
            // 
            // mAlbumsListView
            // 
            this.mAlbumsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            theAlbumHeader});
            this.mAlbumsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            resources.ApplyResources(this.mAlbumsListView, "mAlbumsListView");
            this.mAlbumsListView.Name = "mAlbumsListView";
            this.mAlbumsListView.UseCompatibleStateImageBehavior = false;
            this.mAlbumsListView.View = System.Windows.Forms.View.Details;
            // 
            // theAlbumHeader
            // 
            resources.ApplyResources(theAlbumHeader, "theAlbumHeader");
            // 
            // theIntroLabel
            // 
            resources.ApplyResources(theIntroLabel, "theIntroLabel");
            theIntroLabel.Name = "theIntroLabel";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(theMainLayout);
            this.Name = "PhotoShareAlbumSelectionPage_t";
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    this.ReleaseResources();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
