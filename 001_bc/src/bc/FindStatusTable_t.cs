/*
 * A two-row status strip for a search. While a search runs, the top row shows a status label, a
 * progress image and a stop button. After it completes, the bottom row shows a showing label with
 * refresh and more-items buttons. SearchStarted and SearchCompleted swap which set is visible, and
 * callers hook clicks on the three buttons through the exposed PictureBoxes. Hovering a button
 * swaps in its highlight image, and leaving restores the normal one.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System;
using System.Drawing;
namespace bc
{
    internal partial class FindStatusTable_t : UserControl
    {

        private TableLayoutPanel mStatusTable;
        private Label mStatusLabel;
        private PictureBox mProgressBox;
        private PictureBox mStopBox;
        private Label mShowingLabel;
        private PictureBox mRefreshBox;
        /// <summary>
        /// These are pairs of a normal and a highlight image; each MouseEnter handler sets the
        /// highlight image of a pair, and the matching MouseLeave handler sets the normal one back.
        /// </summary>
        private Image mMoreItemsImage;
        private Image mMoreItemsHighlightImage;
        private Image mRefreshImage;
        private Image mRefreshHighlightImage;
        private Image mStopImage;
        private Image mStopHighlightImage;
        /// <summary>
        /// The ToolTip is created inside this container, so Dispose releases it along with the
        /// control.
        /// </summary>
        private IContainer components;
        private PictureBox mMoreItemsBox;
        private ToolTip mToolTip;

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

        public void SearchStarted()
        {
            // Suspending layout batches the six visibility changes into one layout pass when
            // ResumeLayout is called.
            mStatusTable.SuspendLayout();
            //Show everything for status
            mStatusLabel.Visible = true;
            mProgressBox.Visible = true;
            mStopBox.Visible = true;
            //Hide everything for Showing
            mShowingLabel.Visible = false;
            mRefreshBox.Visible = false;
            mMoreItemsBox.Visible = false;
            mStatusTable.ResumeLayout();
        }

        public void SearchCompleted()
        {
            mStatusTable.SuspendLayout();
            //Hide everything for status
            mStatusLabel.Visible = false;
            mProgressBox.Visible = false;
            mStopBox.Visible = false;
            //Show everything for Showing
            mShowingLabel.Visible = true;
            mRefreshBox.Visible = true;
            mMoreItemsBox.Visible = true;
            mStatusTable.ResumeLayout();
        }

        /// <summary>
        /// The stop and refresh boxes sit in the same column on different rows, so only one of them
        /// shows at a time; this class handles only their hover images, not their clicks.
        /// </summary>
        public PictureBox RefreshButton
        {
            get { return mRefreshBox; }
        }

        public PictureBox StopButton
        {
            get { return mStopBox; }
        }

        public PictureBox MoreItemsButton
        {
            get { return mMoreItemsBox; }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindStatusTable_t));
            this.mStatusTable = new System.Windows.Forms.TableLayoutPanel();
            this.mStatusLabel = new System.Windows.Forms.Label();
            this.mProgressBox = new System.Windows.Forms.PictureBox();
            this.mStopBox = new System.Windows.Forms.PictureBox();
            this.mShowingLabel = new System.Windows.Forms.Label();
            this.mRefreshBox = new System.Windows.Forms.PictureBox();
            this.mMoreItemsBox = new System.Windows.Forms.PictureBox();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mStatusTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mProgressBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mStopBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRefreshBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMoreItemsBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mStatusTable
            // 
            resources.ApplyResources(this.mStatusTable, "mStatusTable");
            this.mStatusTable.BackColor = System.Drawing.SystemColors.Window;
            this.mStatusTable.Controls.Add(this.mStatusLabel, 0, 0);
            this.mStatusTable.Controls.Add(this.mProgressBox, 1, 0);
            this.mStatusTable.Controls.Add(this.mStopBox, 2, 0);
            this.mStatusTable.Controls.Add(this.mShowingLabel, 0, 1);
            this.mStatusTable.Controls.Add(this.mRefreshBox, 2, 1);
            this.mStatusTable.Controls.Add(this.mMoreItemsBox, 1, 1);
            this.mStatusTable.Name = "mStatusTable";
            // 
            // mStatusLabel
            // 
            resources.ApplyResources(this.mStatusLabel, "mStatusLabel");
            this.mStatusLabel.Name = "mStatusLabel";
            // 
            // mProgressBox
            // 
            resources.ApplyResources(this.mProgressBox, "mProgressBox");
            this.mProgressBox.Name = "mProgressBox";
            this.mProgressBox.TabStop = false;
            // 
            // mStopBox
            // 
            resources.ApplyResources(this.mStopBox, "mStopBox");
            this.mStopBox.Name = "mStopBox";
            this.mStopBox.TabStop = false;
            this.mToolTip.SetToolTip(this.mStopBox, resources.GetString("mStopBox.ToolTip"));
            this.mStopBox.MouseLeave += new System.EventHandler(this.HandleStopMouseLeave);
            this.mStopBox.MouseEnter += new System.EventHandler(this.HandleStopMouseEnter);
            // 
            // mShowingLabel
            // 
            resources.ApplyResources(this.mShowingLabel, "mShowingLabel");
            this.mShowingLabel.Name = "mShowingLabel";
            // 
            // mRefreshBox
            // 
            resources.ApplyResources(this.mRefreshBox, "mRefreshBox");
            this.mRefreshBox.Name = "mRefreshBox";
            this.mRefreshBox.TabStop = false;
            this.mToolTip.SetToolTip(this.mRefreshBox, resources.GetString("mRefreshBox.ToolTip"));
            this.mRefreshBox.MouseLeave += new System.EventHandler(this.HandleRefreshMouseLeave);
            this.mRefreshBox.MouseEnter += new System.EventHandler(this.HandleRefreshMouseEnter);
            // 
            // mMoreItemsBox
            // 
            resources.ApplyResources(this.mMoreItemsBox, "mMoreItemsBox");
            this.mMoreItemsBox.Name = "mMoreItemsBox";
            this.mMoreItemsBox.TabStop = false;
            this.mToolTip.SetToolTip(this.mMoreItemsBox, resources.GetString("mMoreItemsBox.ToolTip"));
            this.mMoreItemsBox.MouseLeave += new System.EventHandler(this.HandleMoreMouseLeave);
            this.mMoreItemsBox.MouseEnter += new System.EventHandler(this.HandleMoreMouseEnter);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mStatusTable);
            this.Name = "FindStatusTable_t";
            this.mStatusTable.ResumeLayout(false);
            this.mStatusTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mProgressBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mStopBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRefreshBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMoreItemsBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #region Highlight Handlers

        private void HandleMoreMouseEnter( object aSender, EventArgs aArgs )
        {
            mMoreItemsBox.Image = mMoreItemsHighlightImage;
        }
        private void HandleMoreMouseLeave( object aSender, EventArgs aArgs )
        {
            mMoreItemsBox.Image = mMoreItemsImage;
        }
        private void HandleRefreshMouseEnter( object aSender, EventArgs aArgs )
        {
            mRefreshBox.Image = mRefreshHighlightImage;
        }
        private void HandleRefreshMouseLeave( object aSender, EventArgs aArgs )
        {
            mRefreshBox.Image = mRefreshImage;
        }
        private void HandleStopMouseEnter( object aSender, EventArgs aArgs )
        {
            mStopBox.Image = mStopHighlightImage;
        }
        private void HandleStopMouseLeave( object aSender, EventArgs aArgs )
        {
            mStopBox.Image = mStopImage;
        }

        #endregion
    }
}
