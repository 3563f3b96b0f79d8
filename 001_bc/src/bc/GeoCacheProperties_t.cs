/*
 * Balloon content pairing GeoCacheDetails_t with action buttons, built either for a geocache with
 * a URL or for a waypoint. In the waypoint case its cache is used, and the waypoint's
 * PositionChanged is forwarded as this control's own event. Position reads and writes the waypoint
 * when there is one, otherwise the geocache. ReleaseResources drops the waypoint subscription on
 * dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using bm;

namespace bc
{
	partial class GeoCacheProperties_t : UserControl, PositionableIntf_t
	{
		private IContainer components;
		private GeoCacheTag_t mGeoCache;
		private WaypointTag_t mWaypoint;
		private TableLayoutPanel mLayout;
		private GeoCacheDetails_t mDetails;
		private BalloonPropertyActions_t mActionButtons;

		public GeoCacheProperties_t(GeoCacheTag_t aGeocache, string aUrl)
		{
			mGeoCache = aGeocache;
			mWaypoint = null;
			bool myDispose = false;
			try
			{
				InitializeComponent();
				// mDetails only exists after InitializeComponent, so Init must follow it.
				mDetails.Init(aGeocache, aUrl);

				myDispose = true;
			}
			finally
			{
				if (!myDispose)
					base.Dispose(true);
			}

		}

		public GeoCacheProperties_t(WaypointTag_t aWptTag)
		{
			mGeoCache = aWptTag.GeoCache;
			mWaypoint = aWptTag;
			bool myDispose = false;
			try
			{
				InitializeComponent();
				mDetails.Init(aWptTag);
				mWaypoint.PositionChanged += new EventHandler(HandlePositionChanged);
				myDispose = true;
			}
			finally
			{
				if (!myDispose)
					base.Dispose(true);
			}

		}

		/// <summary>
		/// Suspends the buttons, the table and this control. ResumeButtonLayout resumes them in the
		/// same order, so callers should pair the two.
		/// </summary>
		public void SuspendButtonLayout()
		{
			this.mActionButtons.SuspendLayout();
			this.mLayout.SuspendLayout();
			this.SuspendLayout();
		}

		public void ResumeButtonLayout()
		{
			this.mActionButtons.ResumeLayout();
			this.mLayout.ResumeLayout();
			this.ResumeLayout();
		}

		public GeoCacheTag_t GeoCache
		{
			get { return (mGeoCache); }
		}

		public WaypointTag_t Waypoint
		{
			get { return (mWaypoint); }
		}

		#region PositionableIntf_t
		public virtual PositionTag_t Position
		{
			get
			{
				// The field is read once into a local, so the null check and the use see the same
				// waypoint.
				WaypointTag_t myWaypoint = mWaypoint;
				if (myWaypoint != null)
					return (myWaypoint.Position);
				return (mGeoCache.Position);
			}
			set
			{
				WaypointTag_t myWaypoint = mWaypoint;
				if (myWaypoint != null)
					myWaypoint.Position = value;
				else
					mGeoCache.Position = value;
			}
		}

		public virtual event EventHandler PositionChanged;

		protected virtual void raise_PositionChanged(object aSender, EventArgs aArgs)
		{
			// Copying the delegate first keeps a handler removed after the null check from leaving
			// null to invoke.
			EventHandler myHandler = PositionChanged;
			if (myHandler != null)
				myHandler(aSender, aArgs);
		}
		#endregion

		public BalloonPropertyActions_t ActionButtons
		{
			get { return (mActionButtons); }
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mDetails = new GeoCacheDetails_t();
			this.mLayout = new TableLayoutPanel();
			this.mActionButtons = new BalloonPropertyActions_t();
			this.mLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// mDetails
			// 
			this.mDetails.Location = new System.Drawing.Point(3, 3);
			this.mDetails.Name = "mDetails";
			this.mDetails.Size = new System.Drawing.Size(200, 100);
			this.mDetails.TabIndex = 0;
			// 
			// mLayout
			// 
			this.mLayout.AutoSize = true;
			this.mLayout.ColumnCount = 1;
			this.mLayout.ColumnStyles.Add(new ColumnStyle());
			this.mLayout.Controls.Add(this.mDetails, 0, 0);
			this.mLayout.Controls.Add(this.mActionButtons, 0, 1);
			this.mLayout.Location = new System.Drawing.Point(3, 3);
			this.mLayout.Margin = new Padding(0);
			this.mLayout.Name = "mLayout";
			this.mLayout.RowCount = 2;
			this.mLayout.RowStyles.Add(new RowStyle());
			this.mLayout.RowStyles.Add(new RowStyle());
			this.mLayout.Size = new System.Drawing.Size(206, 109);
			this.mLayout.TabIndex = 1;
			// 
			// mActionButtons
			// 
			this.mActionButtons.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
			this.mActionButtons.AutoSize = true;
			this.mActionButtons.Location = new System.Drawing.Point(206, 109);
			this.mActionButtons.Margin = new Padding(0, 3, 0, 0);
			this.mActionButtons.Name = "mActionButtons";
			this.mActionButtons.Size = new System.Drawing.Size(0, 0);
			this.mActionButtons.TabIndex = 1;
			// 
			// GeoCacheProperties_t
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.mLayout);
			this.Margin = new Padding(0);
			this.Name = "GeoCacheProperties_t";
			this.Size = new System.Drawing.Size(209, 112);
			this.mLayout.ResumeLayout(false);
			this.mLayout.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private void HandlePositionChanged(object aSender, EventArgs aArgs)
		{
			this.raise_PositionChanged(aSender, aArgs);
		}


		/// <summary>
		/// The waypoint outlives the balloon: its position subscription goes with it.
		/// </summary>
		private void ReleaseResources()
		{
			mWaypoint.PositionChanged -= new EventHandler(HandlePositionChanged);
			if (components != null)
			{
				components.Dispose();
			}
		}

		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				try
				{
					ReleaseResources();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}
	}
}
