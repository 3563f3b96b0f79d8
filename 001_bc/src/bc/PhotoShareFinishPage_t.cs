/*
 * Ends the photo-share wizard with a status line, a list of upload results and a closing note.
 * SetDefaultState passes this page's PhotoUploadList_t to the parent dialog's InitializePhotos,
 * and ShowText replaces the status line. Finish is the only button enabled by override.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using PhotoShareDialog_t = BaseCamp.PhotoShareDialog_t;

namespace bc
{
    internal partial class PhotoShareFinishPage_t : WizardPage_t
    {
        private System.ComponentModel.Container components;
        private PhotoUploadList_t mResultsList;
        private System.Windows.Forms.Label mStatusLabel;
        private PhotoShareDialog_t mParentDialog;

        public PhotoShareFinishPage_t(PhotoShareDialog_t aParentDialog)
            :
            base()
        {
            mParentDialog = aParentDialog;
            // A failure in InitializeComponent leaves initialized false, so the finally disposes
            // the partly built page before the exception propagates.
            Boolean initialized = false;
            try
            {
                InitializeComponent();
                initialized = true;
            }
            finally
            {
                if ((!initialized))
                {
                    base.Dispose(true);
                }
            }
        }

        public override void SetDefaultState()
        {
            // Each call hands the same list instance to the dialog, not a fresh one.
            mParentDialog.InitializePhotos(mResultsList);
        }

        public override Boolean EnableFinish()
        {
            return true;
        }

        public void ShowText(string aText)
        {
            // The label's MaximumSize of 344 by 0 limits width only, because a height of 0 sets no
            // limit.
            mStatusLabel.Text = aText;
        }

        private void InitializeComponent()
        {
            System.Drawing.Size statusLabelMaximumSize = new System.Drawing.Size(0, 0);
            System.Windows.Forms.Label theCloseLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.ColumnHeader theColumnHeader;
            System.Windows.Forms.TableLayoutPanel theConfirmationLayout;
            System.Drawing.Size mainLayoutMinimumSize = new System.Drawing.Size(354, 0);
            System.Windows.Forms.TableLayoutPanel theMainLayout;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoShareFinishPage_t));
            mStatusLabel = new System.Windows.Forms.Label();
            mResultsList = new PhotoUploadList_t();
            theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            theConfirmationLayout = new System.Windows.Forms.TableLayoutPanel();
            theColumnHeader = new System.Windows.Forms.ColumnHeader();
            theMainLayout.SuspendLayout();
            theConfirmationLayout.SuspendLayout();
            SuspendLayout();
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(theConfirmationLayout, 0, 0);
            theMainLayout.MinimumSize = mainLayoutMinimumSize;
            theMainLayout.Name = "theMainLayout";
            // 
            // theConfirmationLayout
            // 
            resources.ApplyResources(theConfirmationLayout, "theConfirmationLayout");
            theConfirmationLayout.Controls.Add(mStatusLabel, 0, 0);
            theConfirmationLayout.Controls.Add(theCloseLabel, 0, 2);
            theConfirmationLayout.Controls.Add(mResultsList, 0, 1);
            theConfirmationLayout.Name = "theConfirmationLayout";
            // 
            // mStatusLabel
            // 
            resources.ApplyResources(mStatusLabel, "mStatusLabel");
            statusLabelMaximumSize = new System.Drawing.Size(344, 0);
            mStatusLabel.MaximumSize = statusLabelMaximumSize;
            mStatusLabel.Name = "mStatusLabel";
            // 
            // theCloseLabel
            // 
            resources.ApplyResources(theCloseLabel, "theCloseLabel");
            theCloseLabel.Name = "theCloseLabel";
            // 
            // mResultsList
            // 
            mResultsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { theColumnHeader });
            mResultsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            resources.ApplyResources(mResultsList, "mResultsList");
            mResultsList.Name = "mResultsList";
            mResultsList.UseCompatibleStateImageBehavior = false;
            mResultsList.View = System.Windows.Forms.View.Details;
            // 
            // theColumnHeader
            // 
            resources.ApplyResources(theColumnHeader, "theColumnHeader");
            // 
            // PhotoShareFinishPage_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(theMainLayout);
            Name = "PhotoShareFinishPage_t";
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            theConfirmationLayout.ResumeLayout(false);
            theConfirmationLayout.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary> 
        /// Releases the unmanaged resources used by the Windows Form and optionally releases the managed resources.
        /// </summary>
        private void abis()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(Boolean A_0)
        {
            if (A_0)
            {
                try
                {
                    abis();
                }
                finally
                {
                    // Placed in finally so base cleanup runs even if disposing components throws.
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }
    }
}
