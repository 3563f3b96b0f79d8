/*
 * A CheckBox drawn as a header row of an arrow image, a label and a line separator; a click on the
 * control or any of its parts flips Checked. The icon is picked from four images by the checked
 * state and by whether the pointer is over the control or it has keyboard focus, and is repicked
 * whenever any of these changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using GalaSoft.MvvmLight;
using Microsoft.Practices.ServiceLocation;
using GalaSoft.MvvmLight.Command;

namespace bc
{
	partial class CollapsibleControl_t : CheckBox
	{
		#region Instance variables

		private Container components = null;
		private TableLayoutPanel mTableLayout;
		private PictureBox mPictureBox;
		private Label mLabel;
		private LineSeparator_t mLinePanel;
		private bool mMouseOver;
		private bool mHasTabFocus;
		private Image mUnselectedImage;
		private Image mUnselectedHoverImage;
		private Image mSelectedImage;
		private Image mSelectedHoverImage;

		#endregion

		#region Constructors and destructors

		public CollapsibleControl_t() {
			InitializeComponent();
			// AutoCheck is off so the base CheckBox does not flip Checked on a click as well as
			// HandleClick, which would toggle it twice and leave it unchanged.
			AutoCheck = false;
			UpdateIcon();
		}

		/// <summary>
		/// ReleaseResources runs inside try so base disposal still happens if freeing the images
		/// throws.
		/// </summary>
		protected override void Dispose(bool aDisposing) {
			if (aDisposing) {
				try {
					ReleaseResources();
				} finally {
					base.Dispose(true);
				}
			} else {
				base.Dispose(false);
			}
		}
		
		#endregion

		#region Text

        public override string Text
        {
            // Text lives on the inner label, so the displayed caption follows this property.
            get { return mLabel.Text; }
			set { mLabel.Text = value; }
        }

        #endregion

		#region Cursor

		protected override Cursor DefaultCursor {
			get {
				return Cursors.Hand;
			}
		}

		#endregion

		#region Event Handling

		protected override void OnEnter(EventArgs e) {
			base.OnEnter(e);
			mHasTabFocus = true;
			UpdateIcon();
		}

		protected override void OnLeave(EventArgs e) {
			base.OnLeave(e);
			mHasTabFocus = false;
			UpdateIcon();
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
		}

		protected override void OnCheckedChanged(EventArgs e) {
			base.OnCheckedChanged(e);
			UpdateIcon();
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.mTableLayout = new System.Windows.Forms.TableLayoutPanel();
			this.mPictureBox = new System.Windows.Forms.PictureBox();
			this.mLabel = new System.Windows.Forms.Label();
			this.mLinePanel = new LineSeparator_t();
			this.mTableLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// mTableLayout
			// 
			this.mTableLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.mTableLayout.AutoSize = true;
			this.mTableLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.mTableLayout.ColumnCount = 3;
			this.mTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.mTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.mTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.mTableLayout.Controls.Add(this.mPictureBox, 0, 0);
			this.mTableLayout.Controls.Add(this.mLabel, 1, 0);
			this.mTableLayout.Controls.Add(this.mLinePanel, 2, 0);
			this.mTableLayout.Location = new System.Drawing.Point(0, 0);
			this.mTableLayout.Margin = new System.Windows.Forms.Padding(0);
			this.mTableLayout.MinimumSize = new System.Drawing.Size(0, 24);
			this.mTableLayout.Name = "mTableLayout";
			this.mTableLayout.RowCount = 1;
			this.mTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.mTableLayout.Size = new System.Drawing.Size(216, 24);
			this.mTableLayout.TabIndex = 1;
			this.mTableLayout.TabStop = true;
			this.mTableLayout.MouseLeave += new System.EventHandler(this.HandleMouseLeave);
			this.mTableLayout.Click += new System.EventHandler(this.HandleClick);
			this.mTableLayout.MouseEnter += new System.EventHandler(this.HandleMouseEnter);
			// 
			// mPictureBox
			// 
			this.mPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.mPictureBox.Location = new System.Drawing.Point(3, 7);
			this.mPictureBox.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.mPictureBox.MaximumSize = new System.Drawing.Size(10, 10);
			this.mPictureBox.MinimumSize = new System.Drawing.Size(10, 10);
			this.mPictureBox.Name = "mPictureBox";
			this.mPictureBox.Size = new System.Drawing.Size(10, 10);
			this.mPictureBox.TabIndex = 0;
			this.mPictureBox.TabStop = false;
			this.mPictureBox.MouseLeave += new System.EventHandler(this.HandleMouseLeave);
			this.mPictureBox.Click += new System.EventHandler(this.HandleClick);
			this.mPictureBox.MouseEnter += new System.EventHandler(this.HandleMouseEnter);
			// 
			// mLabel
			// 
			this.mLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.mLabel.AutoSize = true;
			this.mLabel.Location = new System.Drawing.Point(13, 5);
			this.mLabel.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.mLabel.Name = "mLabel";
			this.mLabel.Size = new System.Drawing.Size(136, 13);
			this.mLabel.TabIndex = 1;
			this.mLabel.Text = "Your Label Text Goes Here";
			this.mLabel.MouseLeave += new System.EventHandler(this.HandleMouseLeave);
			this.mLabel.Click += new System.EventHandler(this.HandleClick);
			this.mLabel.MouseEnter += new System.EventHandler(this.HandleMouseEnter);
			// 
			// mLinePanel
			// 
			this.mLinePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.mLinePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mLinePanel.Location = new System.Drawing.Point(152, 0);
			this.mLinePanel.Margin = new System.Windows.Forms.Padding(0);
			this.mLinePanel.Name = "mLinePanel";
			this.mLinePanel.Size = new System.Drawing.Size(64, 24);
			this.mLinePanel.TabIndex = 3;
			this.mLinePanel.MouseLeave += new System.EventHandler(this.HandleMouseLeave);
			this.mLinePanel.Click += new System.EventHandler(this.HandleClick);
			this.mLinePanel.MouseEnter += new System.EventHandler(this.HandleMouseEnter);
			// 
			// CollapsibleControl_t
			// 
			this.Controls.Add(this.mTableLayout);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.MinimumSize = new System.Drawing.Size(24, 24);
			this.Name = "CollapsibleControl_t";
			this.Size = new System.Drawing.Size(216, 24);
			this.Click += new System.EventHandler(this.HandleClick);
			this.mTableLayout.ResumeLayout(false);
			this.mTableLayout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mPictureBox)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region Private methods

		/// <summary>
		/// The picture box is cleared first so it no longer shows an image that is about to be
		/// disposed.
		/// </summary>
		private void ReleaseResources() {
			mPictureBox.Image = null;
			foreach (Image vImage in new Image[] { mUnselectedImage, mUnselectedHoverImage, mSelectedImage, mSelectedHoverImage }) {
				if (vImage != null) {
					vImage.Dispose();
				}
			}
		}

		/// <summary>
		/// Hover and tab focus count the same. For example, Checked with focus but no pointer over
		/// the control shows mSelectedHoverImage; unchecked with neither shows mUnselectedImage.
		/// </summary>
		private void UpdateIcon() {
			if (Checked) {
				if (!mMouseOver && !mHasTabFocus) {
					mPictureBox.Image = mSelectedImage;
				} else {
					mPictureBox.Image = mSelectedHoverImage;
				}
			} else {
				if (!mMouseOver && !mHasTabFocus) {
					mPictureBox.Image = mUnselectedImage;
				} else {
					mPictureBox.Image = mUnselectedHoverImage;
				}
			}
		}

		#endregion

		#region Signal handlers

		private void HandleMouseEnter(object sender, EventArgs e) {
			mMouseOver = true;
			UpdateIcon();
		}

		private void HandleMouseLeave(object sender, EventArgs e) {
			mMouseOver = false;
			UpdateIcon();
		}

		/// <summary>
		/// The control, the layout panel and each child route their clicks here, so a click
		/// anywhere on the row toggles.
		/// </summary>
		private void HandleClick(object sender, EventArgs e) {
			Checked = !Checked;
			UpdateIcon();
		}
		#endregion
	}
}
