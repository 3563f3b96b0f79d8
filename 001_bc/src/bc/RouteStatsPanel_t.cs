/*
 * A panel of caption and value labels in two group boxes, laid out and texted from the form's
 * resources. The constructor builds the controls and blanks the value labels, and it disposes the
 * panel if either step throws. ShowRoute blanks the labels again and then fills in one route's
 * figures.
 */
using System;
using System.Windows.Forms;

namespace bc
{
	internal partial class RouteStatsPanel_t : Panel
	{
		private TableLayoutPanel mStatsLayout;
		private GroupBox mSummaryGroupBox;
		private TableLayoutPanel mSummaryPanel;
		private Label mPointsLabel;
		private Label mPoints;
		private Label mLengthLabel;
		private Label mLength;
		private Label mViaPointsLabel;
		private Label mViaPoints;
		private Label mMovingTimeLabel;
		private Label mMovingTime;
		private Label mTotalTimeLabel;
		private Label mTotalTime;
		private Label mCourseLabel;
		private Label mCourse;
		private GroupBox mElevationGroupBox;
		private TableLayoutPanel mElevationPanel;
		private Label mMinElevationLabel;
		private Label mMinElevation;
		private Label mMaxElevationLabel;
		private Label mMaxElevation;
		private Label mAscent;
		private Label mAscentLabel;
		private Label mDescentLabel;
		private Label mDescent;
		private Label mAvgElevationLabel;
		private Label mAvgElevation;
		private String mDelimeter;

		public RouteStatsPanel_t()
			: base()
		{
			Boolean DisposeObject = true;
			
			try
			{
				InitializeComponent();
				Initialize();
				
				DisposeObject = false;
			}
			finally
			{
				if( DisposeObject )
				{
					base.Dispose( true );
				}
			}
		}

		/// <summary>
		/// The value labels start empty until a route's figures are shown.
		/// </summary>
		private void Initialize()
		{
			// All eleven value labels are listed here, while the caption labels keep their
			// resource text.
			foreach( Label value in new Label[] { mPoints, mViaPoints, mLength, mCourse, mMovingTime, mTotalTime,
				mMinElevation, mMaxElevation, mAvgElevation, mAscent, mDescent } )
			{
				value.Text = String.Empty;
			}
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( RouteStatsPanel_t ) );
			this.mStatsLayout = new TableLayoutPanel();
			this.mSummaryGroupBox = new GroupBox();
			this.mSummaryPanel = new TableLayoutPanel();
			this.mPointsLabel = new Label();
			this.mPoints = new Label();
			this.mViaPointsLabel = new Label();
			this.mViaPoints = new Label();
			this.mLengthLabel = new Label();
			this.mLength = new Label();
			this.mCourseLabel = new Label();
			this.mCourse = new Label();
			this.mMovingTimeLabel = new Label();
			this.mMovingTime = new Label();
			this.mElevationGroupBox = new GroupBox();
			this.mElevationPanel = new TableLayoutPanel();
			this.mMinElevationLabel = new Label();
			this.mMinElevation = new Label();
			this.mMaxElevationLabel = new Label();
			this.mMaxElevation = new Label();
			this.mAscent = new Label();
			this.mAscentLabel = new Label();
			this.mDescentLabel = new Label();
			this.mDescent = new Label();
			this.mAvgElevationLabel = new Label();
			this.mAvgElevation = new Label();
			this.mTotalTimeLabel = new Label();
			this.mTotalTime = new Label();
			this.mStatsLayout.SuspendLayout();
			this.mSummaryGroupBox.SuspendLayout();
			this.mSummaryPanel.SuspendLayout();
			this.mElevationGroupBox.SuspendLayout();
			this.mElevationPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mStatsLayout
			// 
			resources.ApplyResources( this.mStatsLayout, "mStatsLayout" );
			this.mStatsLayout.Controls.Add( this.mSummaryGroupBox, 0, 0 );
			this.mStatsLayout.Controls.Add( this.mElevationGroupBox, 1, 0 );
			this.mStatsLayout.Name = "mStatsLayout";
			// 
			// mSummaryGroupBox
			// 
			resources.ApplyResources( this.mSummaryGroupBox, "mSummaryGroupBox" );
			this.mSummaryGroupBox.Controls.Add( this.mSummaryPanel );
			this.mSummaryGroupBox.Name = "mSummaryGroupBox";
			this.mSummaryGroupBox.TabStop = false;
			// 
			// mSummaryPanel
			// 
			resources.ApplyResources( this.mSummaryPanel, "mSummaryPanel" );
			this.mSummaryPanel.Controls.Add( this.mPointsLabel, 0, 0 );
			this.mSummaryPanel.Controls.Add( this.mPoints, 1, 0 );
			this.mSummaryPanel.Controls.Add( this.mViaPointsLabel, 0, 1 );
			this.mSummaryPanel.Controls.Add( this.mViaPoints, 1, 1 );
			this.mSummaryPanel.Controls.Add( this.mLengthLabel, 0, 2 );
			this.mSummaryPanel.Controls.Add( this.mLength, 1, 2 );
			this.mSummaryPanel.Controls.Add( this.mCourseLabel, 2, 0 );
			this.mSummaryPanel.Controls.Add( this.mCourse, 3, 0 );
			this.mSummaryPanel.Controls.Add( this.mMovingTimeLabel, 2, 1 );
			this.mSummaryPanel.Controls.Add( this.mMovingTime, 3, 1 );
			this.mSummaryPanel.Controls.Add( this.mTotalTimeLabel, 2, 2 );
			this.mSummaryPanel.Controls.Add( this.mTotalTime, 3, 2 );
			this.mSummaryPanel.Name = "mSummaryPanel";
			// 
			// mPointsLabel
			// 
			resources.ApplyResources( this.mPointsLabel, "mPointsLabel" );
			this.mPointsLabel.Name = "mPointsLabel";
			// 
			// mPoints
			// 
			resources.ApplyResources( this.mPoints, "mPoints" );
			this.mPoints.Name = "mPoints";
			// 
			// mViaPointsLabel
			// 
			resources.ApplyResources( this.mViaPointsLabel, "mViaPointsLabel" );
			this.mViaPointsLabel.Name = "mViaPointsLabel";
			// 
			// mViaPoints
			// 
			resources.ApplyResources( this.mViaPoints, "mViaPoints" );
			this.mViaPoints.Name = "mViaPoints";
			// 
			// mLengthLabel
			// 
			resources.ApplyResources( this.mLengthLabel, "mLengthLabel" );
			this.mLengthLabel.Name = "mLengthLabel";
			// 
			// mLength
			// 
			resources.ApplyResources( this.mLength, "mLength" );
			this.mLength.Name = "mLength";
			// 
			// mCourseLabel
			// 
			resources.ApplyResources( this.mCourseLabel, "mCourseLabel" );
			this.mCourseLabel.Name = "mCourseLabel";
			// 
			// mCourse
			// 
			resources.ApplyResources( this.mCourse, "mCourse" );
			this.mCourse.Name = "mCourse";
			// 
			// mMovingTimeLabel
			// 
			resources.ApplyResources( this.mMovingTimeLabel, "mMovingTimeLabel" );
			this.mMovingTimeLabel.Name = "mMovingTimeLabel";
			// 
			// mMovingTime
			// 
			resources.ApplyResources( this.mMovingTime, "mMovingTime" );
			this.mMovingTime.Name = "mMovingTime";
			// 
			// mElevationGroupBox
			// 
			resources.ApplyResources( this.mElevationGroupBox, "mElevationGroupBox" );
			this.mElevationGroupBox.Controls.Add( this.mElevationPanel );
			this.mElevationGroupBox.Name = "mElevationGroupBox";
			this.mElevationGroupBox.TabStop = false;
			// 
			// mElevationPanel
			// 
			resources.ApplyResources( this.mElevationPanel, "mElevationPanel" );
			this.mElevationPanel.Controls.Add( this.mMinElevationLabel, 0, 0 );
			this.mElevationPanel.Controls.Add( this.mMinElevation, 1, 0 );
			this.mElevationPanel.Controls.Add( this.mMaxElevationLabel, 0, 1 );
			this.mElevationPanel.Controls.Add( this.mMaxElevation, 1, 1 );
			this.mElevationPanel.Controls.Add( this.mAscent, 3, 0 );
			this.mElevationPanel.Controls.Add( this.mAscentLabel, 2, 0 );
			this.mElevationPanel.Controls.Add( this.mDescentLabel, 2, 1 );
			this.mElevationPanel.Controls.Add( this.mDescent, 3, 1 );
			this.mElevationPanel.Controls.Add( this.mAvgElevationLabel, 0, 2 );
			this.mElevationPanel.Controls.Add( this.mAvgElevation, 1, 2 );
			this.mElevationPanel.Name = "mElevationPanel";
			// 
			// mMinElevationLabel
			// 
			resources.ApplyResources( this.mMinElevationLabel, "mMinElevationLabel" );
			this.mMinElevationLabel.Name = "mMinElevationLabel";
			// 
			// mMinElevation
			// 
			resources.ApplyResources( this.mMinElevation, "mMinElevation" );
			this.mMinElevation.Name = "mMinElevation";
			// 
			// mMaxElevationLabel
			// 
			resources.ApplyResources( this.mMaxElevationLabel, "mMaxElevationLabel" );
			this.mMaxElevationLabel.Name = "mMaxElevationLabel";
			// 
			// mMaxElevation
			// 
			resources.ApplyResources( this.mMaxElevation, "mMaxElevation" );
			this.mMaxElevation.Name = "mMaxElevation";
			// 
			// mAscent
			// 
			resources.ApplyResources( this.mAscent, "mAscent" );
			this.mAscent.Name = "mAscent";
			// 
			// mAscentLabel
			// 
			resources.ApplyResources( this.mAscentLabel, "mAscentLabel" );
			this.mAscentLabel.Name = "mAscentLabel";
			// 
			// mDescentLabel
			// 
			resources.ApplyResources( this.mDescentLabel, "mDescentLabel" );
			this.mDescentLabel.Name = "mDescentLabel";
			// 
			// mDescent
			// 
			resources.ApplyResources( this.mDescent, "mDescent" );
			this.mDescent.Name = "mDescent";
			// 
			// mAvgElevationLabel
			// 
			resources.ApplyResources( this.mAvgElevationLabel, "mAvgElevationLabel" );
			this.mAvgElevationLabel.Name = "mAvgElevationLabel";
			// 
			// mAvgElevation
			// 
			resources.ApplyResources( this.mAvgElevation, "mAvgElevation" );
			this.mAvgElevation.Name = "mAvgElevation";
			// 
			// mTotalTimeLabel
			// 
			resources.ApplyResources( this.mTotalTimeLabel, "mTotalTimeLabel" );
			this.mTotalTimeLabel.Name = "mTotalTimeLabel";
			// 
			// mTotalTime
			// 
			resources.ApplyResources( this.mTotalTime, "mTotalTime" );
			this.mTotalTime.Name = "mTotalTime";
			// 
			// RouteStatsPanel_t
			// 
			resources.ApplyResources( this, "$this" );
			this.Controls.Add( this.mStatsLayout );
			this.Name = "RouteStatsPanel_t";
			this.mStatsLayout.ResumeLayout( false );
			this.mStatsLayout.PerformLayout();
			this.mSummaryGroupBox.ResumeLayout( false );
			this.mSummaryGroupBox.PerformLayout();
			this.mSummaryPanel.ResumeLayout( false );
			this.mSummaryPanel.PerformLayout();
			this.mElevationGroupBox.ResumeLayout( false );
			this.mElevationGroupBox.PerformLayout();
			this.mElevationPanel.ResumeLayout( false );
			this.mElevationPanel.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		/// <summary>
		/// Shows the route's figures: its via points, length in the user's units, total time and
		/// heading. The route holds no point or elevation figures, so those labels stay empty.
		/// </summary>
		public void ShowRoute( RouteIntf_t aRoute )
		{
			// Blanking first means that a null route, or a figure this method does not set, shows
			// empty instead of the previous route's value.
			Initialize();
			if( aRoute == null )
			{
				return;
			}
			mViaPoints.Text = aRoute.ViaCount.ToString();
			mLength.Text = Module1.FormatDistance( aRoute.Length );
			TimeSpan time = aRoute.Time;
			// Hours do not wrap at 24: a span of 1 day 2 h 5 min 9 s shows as 26:05:09.
			mTotalTime.Text = String.Format( "{0}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds );
			mCourse.Text = aRoute.Heading;
		}

		#region Dispose
		/// <summary>
		/// Base disposal runs in a finally block, so it still happens if DoDispose throws.
		/// </summary>
		protected override void Dispose( Boolean A_0 )
		{
			if( A_0 )
			{
				try
				{
					DoDispose();
				}
				finally
				{
					base.Dispose( A_0 );
				}
			}
			else
			{
				base.Dispose( A_0 );
			}
		}

		private void DoDispose()
		{
		}
		#endregion
	}
}
