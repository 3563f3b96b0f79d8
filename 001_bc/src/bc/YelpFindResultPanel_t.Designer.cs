using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System;
namespace bc
{
    internal class YelpFindResultPanel_t : UserControl
    {
        private IContainer components;
        private TableLayoutPanel mPanelLayout;
        private TableLayoutPanel mDataLayout;
        private TableLayoutPanel mYelpLayout;
        private Label mTitleLabel;
        private Label mRatingsNumberLabel;
        private PictureBox mYelpRating;
        private PictureBox mYelpPicture;

        private List<Control> mSelectableControls;

        #region Constructors

        public YelpFindResultPanel_t(YelpResult_t aResult)
        {
            try
            {
                InitializeComponent();
                mTitleLabel.Text = aResult.Name;
                mRatingsNumberLabel.Text = "( " + Convert.ToString( aResult.ReviewCount ) + " )";
                mYelpRating.ImageLocation = aResult.RatingImageLink;
                mYelpPicture.ImageLocation = aResult.PhotoLink;
                mSelectableControls = new List<Control>();
                mSelectableControls.Add(mTitleLabel);
                mSelectableControls.Add(mRatingsNumberLabel);
                mSelectableControls.Add(mYelpRating);
                mSelectableControls.Add(mYelpPicture);
                mSelectableControls.Add(mPanelLayout);
                mSelectableControls.Add(mDataLayout);
                mSelectableControls.Add(mYelpLayout);
            }
            catch
            {
                Dispose();
                throw;
            }



        }
        #endregion //Constructors
        #region Public Properties

        public List<Control> SelectableControls
        {
            get { return mSelectableControls; }
        }

        #endregion
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(YelpFindResultPanel_t));
            this.mPanelLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mYelpPicture = new System.Windows.Forms.PictureBox();
            this.mDataLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mTitleLabel = new System.Windows.Forms.Label();
            this.mYelpLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mYelpRating = new System.Windows.Forms.PictureBox();
            this.mRatingsNumberLabel = new System.Windows.Forms.Label();
            this.mPanelLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mYelpPicture)).BeginInit();
            this.mDataLayout.SuspendLayout();
            this.mYelpLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mYelpRating)).BeginInit();
            this.SuspendLayout();
            // 
            // mPanelLayout
            // 
            resources.ApplyResources(this.mPanelLayout, "mPanelLayout");
            this.mPanelLayout.Controls.Add(this.mYelpPicture, 0, 0);
            this.mPanelLayout.Controls.Add(this.mDataLayout, 1, 0);
            this.mPanelLayout.Name = "mPanelLayout";
            // 
            // mYelpPicture
            // 
            resources.ApplyResources(this.mYelpPicture, "mYelpPicture");
            this.mYelpPicture.Name = "mYelpPicture";
            this.mYelpPicture.TabStop = false;
            // 
            // mDataLayout
            // 
            resources.ApplyResources(this.mDataLayout, "mDataLayout");
            this.mDataLayout.Controls.Add(this.mTitleLabel, 0, 0);
            this.mDataLayout.Controls.Add(this.mYelpLayout, 0, 1);
            this.mDataLayout.Name = "mDataLayout";
            // 
            // mTitleLabel
            // 
            resources.ApplyResources(this.mTitleLabel, "mTitleLabel");
            this.mTitleLabel.Name = "mTitleLabel";
            // 
            // mYelpLayout
            // 
            resources.ApplyResources(this.mYelpLayout, "mYelpLayout");
            this.mYelpLayout.Controls.Add(this.mYelpRating, 0, 0);
            this.mYelpLayout.Controls.Add(this.mRatingsNumberLabel, 1, 0);
            this.mYelpLayout.Name = "mYelpLayout";
            // 
            // mYelpRating
            // 
            resources.ApplyResources(this.mYelpRating, "mYelpRating");
            this.mYelpRating.Name = "mYelpRating";
            this.mYelpRating.TabStop = false;
            // 
            // mRatingsNumberLabel
            // 
            resources.ApplyResources(this.mRatingsNumberLabel, "mRatingsNumberLabel");
            this.mRatingsNumberLabel.Name = "mRatingsNumberLabel";
            // 
            // $this   
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mPanelLayout);
            this.Name = "YelpFindResultPanel_t";
            this.mPanelLayout.ResumeLayout(false);
            this.mPanelLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mYelpPicture)).EndInit();
            this.mDataLayout.ResumeLayout(false);
            this.mDataLayout.PerformLayout();
            this.mYelpLayout.ResumeLayout(false);
            this.mYelpLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mYelpRating)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }
    }
}
