/*
 * A selectable list row that shows one find result as a rank number, an image, a description and a
 * distance label laid out in a table. The result constructor fills the row from the result and
 * subscribes to its rank-change event, so the rank label and tab index follow the result. Every
 * child forwards clicks and drags to the row, and a drag hands out the result under the
 * FindResult_t type key. A blue border is painted on the inner table while the row is selected,
 * and each label's height is capped to one measured line of its font.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using bc;
using NativeInterop;

namespace bc
{
    class FindResultListItem_t : ControlListItemBase_t
    {

        #region Constructors

        /// <summary>
        /// Builds the children without binding a result, so Tag, the rank label and the image keep
        /// what the designer resources give them.
        /// </summary>
        public FindResultListItem_t( bool aIsSelectable ) : 
            base(aIsSelectable)            
        {
            InitializeChildren();
        }

        /// <summary>
        /// A row for one result: the row's Tag is the result, its label, image and rank show in
        /// the row, and the rank label follows later rank changes.
        /// </summary>
        public FindResultListItem_t( FindResult_t aResult, bool aIsSelectable ) :
            this(aIsSelectable)
        {
            this.Tag = aResult;
            this.mDescriptionLabel.Text = aResult.ResultLabel;
            this.mPictureBox.Image = aResult.Image;
            // Calling the handler directly, with the result as sender, shows the current rank
            // before any change event fires; the handler ignores any sender that is not a
            // FindResult_t.
            HandleResultRankChanged( aResult, EventArgs.Empty );
            aResult.ResultRankChanged += new EventHandler( HandleResultRankChanged );
        }
        #endregion //Constructors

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
            // Drop targets read the result back with GetData(typeof(FindResult_t)); the value is
            // null for a row built with the single-argument constructor.
            ldata.SetData( typeof(FindResult_t), this.Tag );
            return ldata;
        }
        #endregion

        // Private Functions
        private void HandlePaintBorder( object sender, PaintEventArgs e )
        {
            // Unselected rows get no extra drawing, so changing the selection only changes the
            // look after the table repaints.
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
            // Example: a result whose rank becomes 3 sets the label to "3" and TabIndex to 3, so
            // tab order follows rank.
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
        private CachedImageBox_t mPictureBox;
        private Label mDistanceLabel;
        private Label mDescriptionLabel;
        private Label mListItemNumberLabel;

        private void InitializeChildren()
        {
            InitializeComponent();

            AddClickHandler(this.mPaintTableLayout);
            AddClickHandler(this.mListItemNumberLabel);
            AddClickHandler(this.mPictureBox);
            AddClickHandler(this.mDescriptionLabel);
            AddClickHandler(this.mDistanceLabel);

            // With drag handlers on every child as well as on the table, a drag that starts
            // anywhere on the row produces the row's drag object.
            AddDragHandler(this.mPaintTableLayout );
            AddDragHandler(this.mListItemNumberLabel);
            AddDragHandler(this.mPictureBox);
            AddDragHandler(this.mDescriptionLabel);
            AddDragHandler(this.mDistanceLabel);

            // Handle the paint here at the border, and not on the parent class,
            // so our other contents are not affected.
            this.mPaintTableLayout.Paint += new PaintEventHandler( HandlePaintBorder );

            // This runs after InitializeComponent, so each label already has the font from its
            // resources; a width of 0 in MaximumSize leaves the width unlimited and caps only the
            // height.
            using (var lGraphics = new GraphicsScope(this.CreateGraphics()))
            {
                // Some languages require more room vertically then others.
                SizeF lTextSize = lGraphics.op_MemberSelection().MeasureString("A", this.mDescriptionLabel.Font);
                // Example: a measured height of 15.2 rounds up to 16 and gives MaximumSize (0,
                // 16), which replaces the designer's (0, 20) on the description label.
                System.Drawing.Size lSize = new System.Drawing.Size(0, System.Convert.ToInt32(Math.Ceiling(lTextSize.Height)));
                
                // Set Max Sizes to prevent taking up all the extra space.
                this.mDescriptionLabel.MaximumSize = lSize;
                lTextSize = lGraphics.op_MemberSelection().MeasureString("A", this.mListItemNumberLabel.Font);
                lSize = new System.Drawing.Size(0, System.Convert.ToInt32(Math.Ceiling(lTextSize.Height)));
                this.mListItemNumberLabel.MaximumSize = lSize;
                lTextSize = lGraphics.op_MemberSelection().MeasureString("A", this.mDistanceLabel.Font);
                lSize = new System.Drawing.Size(0, System.Convert.ToInt32(Math.Ceiling(lTextSize.Height)));
                this.mDistanceLabel.MaximumSize = lSize;
                
            }

        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindResultListItem_t));
            this.mPaintTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mListItemNumberLabel = new System.Windows.Forms.Label();
            this.mPictureBox = new NativeInterop.CachedImageBox_t();
            this.mDistanceLabel = new System.Windows.Forms.Label();
            this.mDescriptionLabel = new System.Windows.Forms.Label();
            this.mPaintTableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mPaintTableLayout
            // 
            resources.ApplyResources(this.mPaintTableLayout, "mPaintTableLayout");
            this.mPaintTableLayout.Controls.Add(this.mListItemNumberLabel, 0, 0);
            this.mPaintTableLayout.Controls.Add(this.mPictureBox, 1, 0);
            this.mPaintTableLayout.Controls.Add(this.mDistanceLabel, 3, 0);
            this.mPaintTableLayout.Controls.Add(this.mDescriptionLabel, 2, 0);
            this.mPaintTableLayout.Name = "mPaintTableLayout";
            // 
            // mListItemNumberLabel
            // 
            resources.ApplyResources(this.mListItemNumberLabel, "mListItemNumberLabel");
            this.mListItemNumberLabel.MinimumSize = new System.Drawing.Size(20, 0);
            this.mListItemNumberLabel.Name = "mListItemNumberLabel";
            // 
            // mPictureBox
            // 
            resources.ApplyResources(this.mPictureBox, "mPictureBox");
            this.mPictureBox.Name = "mPictureBox";
            this.mPictureBox.TabStop = false;
            // 
            // mDistanceLabel
            // 
            resources.ApplyResources(this.mDistanceLabel, "mDistanceLabel");
            this.mDistanceLabel.Name = "mDistanceLabel";
            // 
            // mDescriptionLabel
            // 
            resources.ApplyResources(this.mDescriptionLabel, "mDescriptionLabel");
            this.mDescriptionLabel.AutoEllipsis = true;
            this.mDescriptionLabel.MaximumSize = new System.Drawing.Size(0, 20);
            this.mDescriptionLabel.Name = "mDescriptionLabel";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.mPaintTableLayout);
            this.Name = "FindResultListItem_t";
            this.mPaintTableLayout.ResumeLayout(false);
            this.mPaintTableLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    // The base dispose sits in finally, so the base cleanup still runs if
                    // disposing the container throws.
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
