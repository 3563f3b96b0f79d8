using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using bc;


namespace bc
{
    // Generic Class for Multi Line Text results.
    class FindResultMultiLineItem_t : ControlListItemBase_t
    {
        /// <summary>
        /// A multi-line row for one result (the row's Tag): a Yelp result fills the middle panel
        /// with its own panel; the rank label follows later rank changes. Every child selects and
        /// drags the row.
        /// </summary>
        public FindResultMultiLineItem_t( FindResult_t aResult, bool aIsSelectable ) :
            base(aIsSelectable)
        {
            InitializeComponent();
            this.Tag = aResult;
            List<Control> lChildren = new List<Control> { mPaintTableLayout, mListItemNumberLabel, mDistanceLabel, mCustomPanel };
            YelpResult_t lYelpResult = aResult as YelpResult_t;
            if( lYelpResult != null )
            {
                YelpFindResultPanel_t lPanel = new YelpFindResultPanel_t( lYelpResult );
                lPanel.Dock = DockStyle.Fill;
                mCustomPanel.Controls.Add( lPanel );
                lChildren.Add( lPanel );
                lChildren.AddRange( lPanel.SelectableControls );
            }
            foreach( Control lChild in lChildren )
            {
                AddClickHandler( lChild );
                AddDragHandler( lChild );
            }
            this.mPaintTableLayout.Paint += new PaintEventHandler( HandlePaintBorder );
            HandleResultRankChanged( aResult, EventArgs.Empty );
            aResult.ResultRankChanged += new EventHandler( HandleResultRankChanged );
        }

        #region Methods
        
        public override void GetAllSelectable(List<ControlListIntf> aOutputList)
        {
            // This class contains controls and is selectable
            if( this.IsSelectable == true )
            {
                aOutputList.Add(this);
            }
        }

        // Overwrites the default drag behaviour
        protected override object GetDragDropObject()
        {
            DataObject ldata = new DataObject();
            ldata.SetData( typeof(FindResult_t), this.Tag );
            return ldata;
        }
        #endregion

        #region Public Properties

        public virtual Label ListItemNumberLabel
        {
            get { return mListItemNumberLabel; }
        }

        public virtual Label DistanceLabel
        {
            get { return mDistanceLabel; }
        }

        #endregion

        // Private Functions
        private void HandlePaintBorder( object sender, PaintEventArgs e )
        {
            if( ( this.IsSelected == true ))
            {
                // Make a rectangle around the custom list item
                Rectangle lrect = mPaintTableLayout.Bounds;
                // Draw a line on all sides of the rectangle
                e.Graphics.DrawRectangle( new Pen( Brushes.Blue, 2 ), lrect );
            }
        }

        private void HandleResultRankChanged( object sender, EventArgs e )
        {
            FindResult_t lResult = sender as FindResult_t;
            if( lResult != null )
            {
                // Update the rank label
                this.mListItemNumberLabel.Text = Convert.ToString( lResult.ResultRank );
                // Update the tab index
                this.TabIndex = lResult.ResultRank;
            }
        }

        private System.ComponentModel.Container components = null;
        private TableLayoutPanel mPaintTableLayout;
        private Label mListItemNumberLabel;
        private Panel mCustomPanel;
        private Label mDistanceLabel;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindResultMultiLineItem_t));
            this.mPaintTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mListItemNumberLabel = new System.Windows.Forms.Label();
            this.mDistanceLabel = new System.Windows.Forms.Label();
            this.mCustomPanel = new System.Windows.Forms.Panel();
            this.mPaintTableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // mPaintTableLayout
            // 
            resources.ApplyResources(this.mPaintTableLayout, "mPaintTableLayout");
            this.mPaintTableLayout.Controls.Add(this.mListItemNumberLabel, 0, 0);
            this.mPaintTableLayout.Controls.Add(this.mDistanceLabel, 2, 0);
            this.mPaintTableLayout.Controls.Add(this.mCustomPanel, 1, 0);
            this.mPaintTableLayout.Name = "mPaintTableLayout";
            // 
            // mListItemNumberLabel
            // 
            resources.ApplyResources(this.mListItemNumberLabel, "mListItemNumberLabel");
            this.mListItemNumberLabel.MinimumSize = new System.Drawing.Size(20, 0);
            this.mListItemNumberLabel.Name = "mListItemNumberLabel";
            // 
            // mDistanceLabel
            // 
            resources.ApplyResources(this.mDistanceLabel, "mDistanceLabel");
            this.mDistanceLabel.Name = "mDistanceLabel";
            // 
            // mCustomPanel
            // 
            resources.ApplyResources(this.mCustomPanel, "mCustomPanel");
            this.mCustomPanel.Name = "mCustomPanel";
            // 
            // $this   
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.mPaintTableLayout);
            this.Name = "FindResultMultiLineItem_t";
            this.mPaintTableLayout.ResumeLayout(false);
            this.mPaintTableLayout.PerformLayout();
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
