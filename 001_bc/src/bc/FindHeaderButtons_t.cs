/*
 * Places the find toolbar's options and close picture boxes side by side in a two-column table and
 * swaps each box's picture while the pointer is over it. The constructor saves the pictures loaded
 * by InitializeComponent as the normal ones, and the mouse handlers switch between those and the
 * highlight pictures.
 */
using System;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// Class to manage the two small buttons on the find toolbar.
    /// </summary>
    internal class FindHeaderButtons_t : UserControl
    {
        public FindHeaderButtons_t()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which loads the pictures from resources; these
            // become the images restored when the mouse leaves.
            mOptionsImage = mOptionsBox.Image;
            mStopImage = mStopBox.Image;
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

		#region Public methods.

        /// <summary>
        /// Public accessor for options button.
        /// </summary>
        public PictureBox OptionsButton
        {
            get
            {
                return mOptionsBox;
            }
        }

        /// <summary>
        /// Public accessor for close button.
        /// </summary>
        public PictureBox CloseButton
        {
            get
            {
                return mStopBox;
            }
        }

        #endregion

        #region Component Designer generated code.

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TableLayoutPanel theLayoutTable;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindHeaderButtons_t));
            this.mOptionsBox = new System.Windows.Forms.PictureBox();
            this.mStopBox = new System.Windows.Forms.PictureBox();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            theLayoutTable = new System.Windows.Forms.TableLayoutPanel();
            theLayoutTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mOptionsBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mStopBox)).BeginInit();
            this.SuspendLayout();
            // 
            // theLayoutTable
            // 
            resources.ApplyResources(theLayoutTable, "theLayoutTable");
            theLayoutTable.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            theLayoutTable.Controls.Add(this.mOptionsBox, 0, 0);
            theLayoutTable.Controls.Add(this.mStopBox, 1, 0);
            theLayoutTable.Name = "theLayoutTable";
            // 
            // mOptionsBox
            // 
            resources.ApplyResources(this.mOptionsBox, "mOptionsBox");
            this.mOptionsBox.Name = "mOptionsBox";
            this.mOptionsBox.TabStop = false;
            this.mToolTip.SetToolTip(this.mOptionsBox, resources.GetString("mOptionsBox.ToolTip"));
            this.mOptionsBox.MouseLeave += new System.EventHandler(this.HandleOptionsMouseLeave);
            this.mOptionsBox.MouseEnter += new System.EventHandler(this.HandleOptionsMouseEnter);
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
            // FindHeaderButtons_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(theLayoutTable);
            this.Name = "FindHeaderButtons_t";
            theLayoutTable.ResumeLayout(false);
            theLayoutTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mOptionsBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mStopBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Event handlers.

        /// <summary>
        /// Shows the highlight picture while the pointer is over the box, falling back to the
        /// normal picture when no highlight is set.
        /// </summary>
        private void HandleOptionsMouseEnter(object aSender, EventArgs aArgs)
        {
            mOptionsBox.Image = mOptionsHighlightImage ?? mOptionsImage;
        }

        /// <summary>
        /// Restores the picture saved by the constructor.
        /// </summary>
        private void HandleOptionsMouseLeave(object aSender, EventArgs aArgs)
        {
			mOptionsBox.Image = mOptionsImage;				
        }

        private void HandleStopMouseEnter(object aSender, EventArgs aArgs)
        {
            mStopBox.Image = mStopHighlightImage ?? mStopImage;
        }

        private void HandleStopMouseLeave(object aSender, EventArgs aArgs)
		{
			mStopBox.Image = mStopImage;
        }

        #endregion
        
        #region Member data.

        private System.Windows.Forms.PictureBox mStopBox;
        private System.Windows.Forms.PictureBox mOptionsBox;

        /// <summary>
        /// Normal pictures, captured after InitializeComponent.
        /// </summary>
        private Image mOptionsImage;
        /// <summary>
        /// Hover picture; while it is null the normal picture stays.
        /// </summary>
        private Image mOptionsHighlightImage;
        private Image mStopImage;
        private Image mStopHighlightImage;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip mToolTip;
        #endregion
    }
}
