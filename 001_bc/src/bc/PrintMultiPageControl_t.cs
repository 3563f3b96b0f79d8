/*
 * Lets the user choose how many pages across and down to print, either by typing counts into two
 * numeric boxes or by hovering over a grid of small page panels. Both views are kept in step
 * through mSize, whose Width is the column count and whose Height is the row count. A hover writes
 * mSize and pushes it into the boxes. A changed box value writes its half of mSize back, recolours
 * the grid and raises PageLayoutChanged. The grid is built once at the largest allowed size and is
 * only recoloured afterwards.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using bc;

namespace bc
{
	/// <summary> Class to stack number of pages, stacked in columns and rows </summary>
	public partial class PrintMultiPageControl_t : UserControl
	{
		/// <summary>
		/// The signature carries no data, so handlers must read CurrentSize to learn the new
		/// layout.
		/// </summary>
		public delegate void EventHandler_t();
		
		#region constructor
		/// <summary> Constructor </summary>
		public PrintMultiPageControl_t()
		{
			InitializeComponent();
			// Must follow InitializeComponent, which creates the boxes and the matrix panel that
			// this step configures and fills.
			SetupAllControls();
		}
		#endregion

		#region properties
		/// <summary> Property to get current size </summary>
		public Size CurrentSize {
			get { return mSize; }
			set {
				mSize = value; 
				// Setting the boxes can fire their ValueChanged handlers, which recolour the grid
				// and raise PageLayoutChanged. Each dimension must lie between 1 and the matrix
				// maximum, or NumericUpDown throws. The RefreshMatrix call on the next line covers
				// the case where neither box value changed.
				RefreshEntryFields();
				RefreshMatrix();
			}
		}
		#endregion

		#region events
		/// <summary> event when page layout changed </summary>
		public event EventHandler_t PageLayoutChanged;
		/// <summary> Trigger event for page layout changed </summary>
		protected virtual void OnPageLayoutChanged()
		{
			// Raising is skipped when nothing has subscribed.
			if (PageLayoutChanged != null) {
				PageLayoutChanged();
			}
		}
		#endregion

		#region private routines
		/// <summary> Setup all controls </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.TableLayoutPanel thePageColumnsPanel;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintMultiPageControl_t));
			System.Windows.Forms.Label thePagesDownLabel;
			System.Windows.Forms.Label thePagesAcrossLabel;
			
			this.mRowCount = new System.Windows.Forms.NumericUpDown();
			this.mColumnCount = new System.Windows.Forms.NumericUpDown();
			
			this.mControlPanel = new System.Windows.Forms.TableLayoutPanel();
			mPageMatrixPanel = new System.Windows.Forms.TableLayoutPanel();
			
		
			thePageColumnsPanel = new System.Windows.Forms.TableLayoutPanel();
			thePagesDownLabel = new System.Windows.Forms.Label();
			thePagesAcrossLabel = new System.Windows.Forms.Label();
			
			thePageColumnsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)mRowCount).BeginInit();
			((System.ComponentModel.ISupportInitialize)mColumnCount).BeginInit();

			this.mControlPanel.SuspendLayout();
			this.SuspendLayout();		

			
			resources.ApplyResources(thePageColumnsPanel, "thePageColumnsPanel");
			thePageColumnsPanel.Controls.Add(thePagesDownLabel, 0, 0);
			thePageColumnsPanel.Controls.Add(thePagesAcrossLabel, 0, 1);
			thePageColumnsPanel.Controls.Add(this.mRowCount, 1, 0);
			thePageColumnsPanel.Controls.Add(this.mColumnCount, 1, 1);
			thePageColumnsPanel.Name = "thePageColumnsPanel";
			
			resources.ApplyResources(thePagesDownLabel, "thePagesDownLabel");
			thePagesDownLabel.Name = "thePagesDownLabel";
			
			resources.ApplyResources(thePagesAcrossLabel, "thePagesAcrossLabel");
			thePagesAcrossLabel.Name = "thePagesAcrossLabel";

			
			resources.ApplyResources(this.mRowCount, "mRowCount");
			this.mRowCount.Name = "mRowCount";
			this.mRowCount.ValueChanged += new System.EventHandler(this.HandleRowsValueChanged);
			
			resources.ApplyResources(this.mColumnCount, "mColumnCount");
			this.mColumnCount.Name = "mColumnCount";
			this.mColumnCount.ValueChanged += new System.EventHandler(this.HandleColumnsValueChanged);
			
			
			resources.ApplyResources(this.mControlPanel, "mControlPanel");
			this.mControlPanel.Controls.Add(thePageColumnsPanel, 0, 0);
			this.mControlPanel.Controls.Add(this.mPageMatrixPanel, 0, 1);
			this.mControlPanel.Name = "mControlPanel";
			
			
			resources.ApplyResources(this.mPageMatrixPanel, "mPageMatrixPanel");
			this.mPageMatrixPanel.Name = "mPageMatrixPanel";

			
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mControlPanel);
			this.Name = "PrintMultiPageControl_t";
			
			thePageColumnsPanel.ResumeLayout(false);
			thePageColumnsPanel.PerformLayout();
			
			((System.ComponentModel.ISupportInitialize)this.mRowCount).EndInit();
			((System.ComponentModel.ISupportInitialize)this.mColumnCount).EndInit();
			this.mControlPanel.ResumeLayout(false);
			this.mControlPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
			
		}
		
		/// <summary> Setup all controls </summary>
		private void SetupAllControls()
		{
			const int minNumber = 1;
			
			SetupPageMatrixPanel();
			
			this.mRowCount.Minimum = minNumber;
			// Rows are bounded by the matrix Height and columns by its Width, matching how mSize
			// and the grid use them.
			this.mRowCount.Maximum = AppModel_t.theMaximumNumberOfPagesAcrossAndDownMatrix.Height;
			this.mRowCount.KeyDown += ControlBehaviors_t.PreventDingOnEnterKeyDownBehavior;
	
			this.mColumnCount.Minimum = minNumber;
			this.mColumnCount.Maximum = AppModel_t.theMaximumNumberOfPagesAcrossAndDownMatrix.Width;
			this.mColumnCount.KeyDown += ControlBehaviors_t.PreventDingOnEnterKeyDownBehavior;
		}
		/// <summary> setup the page matrix panel for multi page printing </summary>
		private void SetupPageMatrixPanel()
		{
			this.mPageMatrixPanel.SuspendLayout();
			
			this.mPageMatrixPanel.Controls.Clear();
			this.mPageMatrixPanel.ColumnCount = AppModel_t.theMaximumNumberOfPagesAcrossAndDownMatrix.Width;
			this.mPageMatrixPanel.RowCount = AppModel_t.theMaximumNumberOfPagesAcrossAndDownMatrix.Height;

			for (int rowStyle = 0; rowStyle < AppModel_t.theMaximumNumberOfPagesAcrossAndDownMatrix.Height; rowStyle++) {
				this.mPageMatrixPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			}
			for (int columnStyle = 0; columnStyle < AppModel_t.theMaximumNumberOfPagesAcrossAndDownMatrix.Width; columnStyle++) {
				this.mPageMatrixPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			}

			for (int row = 0; row < AppModel_t.theMaximumNumberOfPagesAcrossAndDownMatrix.Height; row++) {
				for (int column = 0; column < AppModel_t.theMaximumNumberOfPagesAcrossAndDownMatrix.Width; column++) {
					// Every cell gets the preferred page size, which MakePagePanel truncates to
					// whole pixels.
					var aSize = (SizeF)ModelPref_t.thePageSize;
					
					Panel page_p = MakePagePanel(row, column, aSize);
					
					// TableLayoutPanel.Controls.Add takes the column before the row.
					this.mPageMatrixPanel.Controls.Add(page_p, column, row);
				}
			}

			this.mPageMatrixPanel.PerformLayout();
			this.mPageMatrixPanel.ResumeLayout(true);
		}
		/// <summary> create the pagepanel </summary>
		Panel MakePagePanel(int aRow, int aColumn, SizeF aSize)
		{
			var page_p = new Panel() {
				Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right))),
				BorderStyle = BorderStyle.FixedSingle,
				Margin = new System.Windows.Forms.Padding(AppModel_t.thePagePanelMargin),
				Name = string.Format("panel{0}{1}", aRow, aColumn),
				Size = Size.Truncate(aSize),
			};
			
			// Hovering is the only way the grid feeds a selection back into the control.
			page_p.MouseHover += HandlePagePanelMouseHover;

			return (page_p);
		}
		/// <summary> event handler, mouse hovering </summary>
		private void HandlePagePanelMouseHover(object sender, EventArgs e)
		{
			// Cell positions are zero-based, so hovering over column 2, row 1 gives a selection 3
			// wide and 2 high.
			var cell_p = this.mPageMatrixPanel.GetCellPosition(sender as Control);
			mSize.Width = cell_p.Column + 1;
			mSize.Height = cell_p.Row + 1;
			
			// Only the boxes are updated here. If their values change, their ValueChanged handlers
			// recolour the grid and raise PageLayoutChanged.
			RefreshEntryFields();
		}
		/// <summary> event handler, rows changed </summary>
		private void HandleRowsValueChanged(object sender, EventArgs e)
		{
			var theValue = mRowCount.Value;
			// Updates only the row half of mSize and keeps the column half as it was.
			mSize.Height = (int)theValue;
			RefreshMatrix();
			
			OnPageLayoutChanged();
		}
		/// <summary> event handler, columns changed </summary>
		private void HandleColumnsValueChanged(object sender, EventArgs e)
		{
			var theValue  = this.mColumnCount.Value;
			mSize.Width = (int)theValue;
			RefreshMatrix();
			
			OnPageLayoutChanged();
		}
		/// <summary> refresh the page matrix for multi page printing </summary>
		private void RefreshMatrix()
		{
			for (int row_n = 0; row_n < AppModel_t.theMaximumNumberOfPagesAcrossAndDownMatrix.Height; row_n++) {
				for (int aColumn_n = 0; aColumn_n < AppModel_t.theMaximumNumberOfPagesAcrossAndDownMatrix.Width; aColumn_n++) {
					// A cell is lit when it lies inside the top-left Width by Height block. With
					// mSize 3 by 2, columns 0 to 2 of rows 0 and 1 are lit, six cells in all.
					bool isPageHighlighted = (aColumn_n < mSize.Width) && (row_n < mSize.Height);
					Color color = isPageHighlighted ? SystemColors.HotTrack : SystemColors.Control;
					// Relies on SetupPageMatrixPanel having placed a Panel in every cell up to the
					// maximum size.
					var page_p = this.mPageMatrixPanel.GetControlFromPosition(aColumn_n, row_n) as Panel;
					page_p.BackColor = color;
				}
			}
		}
		/// <summary> Refresh the entry fields </summary>
		private void RefreshEntryFields()
		{
			var theRowValue = (decimal)mSize.Height;
			// Rows are set before columns, and each assignment may fire its own ValueChanged
			// handler in turn.
			mRowCount.Value = theRowValue;

			var theColumnValue = (decimal)mSize.Width;
			mColumnCount.Value = theColumnValue;
		}
		
	    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // InitializeComponent never assigns components, so this guard skips it and
                    // only the base disposal does work.
                    if (components != null)
                        components.Dispose();
                }
                finally
                {
                    // Sitting in finally, base disposal still runs when disposing components
                    // throws.
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }
		#endregion
		

		#region private data
		/// <summary> components </summary>
		private IContainer components;
		/// <summary> table layout panel </summary>
		private TableLayoutPanel mControlPanel;
		/// <summary> numeric up down box </summary>
		private NumericUpDown mRowCount;
		/// <summary> numeric up down box </summary>
		private NumericUpDown mColumnCount;
		/// <summary> panel for page matrix </summary>
		private TableLayoutPanel mPageMatrixPanel;
		/// <summary> size of page </summary>
		private Size mSize;
		#endregion

	}
}
