using System;
using System.Windows.Forms;

namespace bc
{
	partial class DrawingToolbar_t
	{
		/// <summary>
		/// The waypoint, route and track buttons; Initialize tags them with their feature types
		/// and joins the drawing controller.
		/// </summary>
		public DrawingToolbar_t()
		{
			InitializeComponent();
		}

		/// <summary>
		/// One button a feature type, each choosing the type to create.
		/// </summary>
		private void InitializeComponent()
		{
			mWaypointButton = new ToolStripButton();
			mRouteButton = new ToolStripButton();
			mTrackButton = new ToolStripButton();
			SuspendLayout();
			mWaypointButton.Name = "mWaypointButton";
			mWaypointButton.Text = "Waypoint";
			mWaypointButton.Click += new EventHandler(HandleFeatureTypeClick);
			mRouteButton.Name = "mRouteButton";
			mRouteButton.Text = "Route";
			mRouteButton.Click += new EventHandler(HandleFeatureTypeClick);
			mTrackButton.Name = "mTrackButton";
			mTrackButton.Text = "Track";
			mTrackButton.Click += new EventHandler(HandleFeatureTypeClick);
			Items.AddRange(new ToolStripItem[] { mWaypointButton, mRouteButton, mTrackButton });
			Name = "DrawingToolbar_t";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
