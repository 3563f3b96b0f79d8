/*
 * Tab page that lists a geocache's logs under a link label. InitLink sets the label from the
 * waypoint's first link, or from the cache code when there is no waypoint. InitLogs rebuilds the
 * flow panel with the label followed by a header label and a text label for each log.
 * HandleLinksChanged and HandleLogsChanged rerun these builders. ReleaseResources detaches both
 * handlers before dispose.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using bm;

namespace bc
{
	partial class GeoCacheLogsPage_t : TabPage
	{
		private IContainer components;
		private GeoCacheTag_t mGeoCache;
		private WaypointTag_t mWaypoint;
		private FlowLayoutPanel mLogsLayout;
		private LinkLabel mLink;
		private ToolTip mToolTip;

		public GeoCacheLogsPage_t()
		{
			mGeoCache = null;
			mWaypoint = null;
			// myDispose becomes true only after InitializeComponent returns. If it throws, the
			// finally block disposes the half-built page before the exception propagates.
			bool myDispose = false;
			try
			{
				InitializeComponent();
				myDispose = true;
			}
			finally
			{
				if (!myDispose)
					base.Dispose(true);
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mLogsLayout = new System.Windows.Forms.FlowLayoutPanel();
			this.mLink = new System.Windows.Forms.LinkLabel();
			this.mToolTip = new System.Windows.Forms.ToolTip();
			this.mLogsLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// mLogsLayout
			// 
			this.mLogsLayout.AutoSize = true;
			this.mLogsLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.mLogsLayout.Dock = System.Windows.Forms.DockStyle.Top;
			this.mLogsLayout.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.mLogsLayout.Location = new System.Drawing.Point(0, 0);
			this.mLogsLayout.Name = "mLogsLayout";
			this.mLogsLayout.Size = new System.Drawing.Size(484, 121);
			this.mLogsLayout.TabIndex = 0;
			this.mLogsLayout.WrapContents = false;
			this.mLogsLayout.MouseEnter += new System.EventHandler(this.HandleMouseEnter);
			// 
			// mLink
			// 
			this.mLink.AutoSize = true;
			this.mLink.Location = new System.Drawing.Point(0, 0);
			this.mLink.Name = "mLink";
			this.mLink.TabIndex = 12;
			this.mLink.TabStop = true;
			this.mLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HandleLinkClicked);
			// 
			// GeoCacheLogsPage_t
			// 
			this.Controls.Add(this.mLogsLayout);
			this.mLogsLayout.ResumeLayout(false);
			this.mLogsLayout.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The first of the waypoint's links becomes the clickable target over its name; no links
		/// leave plain text.
		/// </summary>
		private void InitLink()
		{
			this.mLink.Links.Clear();
			if (this.mWaypoint == null)
			{
				this.mLink.Text = (this.mGeoCache != null) ? this.mGeoCache.Code : string.Empty;
				return;
			}
			this.mLink.Text = this.mWaypoint.Name;
			if (this.mWaypoint.Links.Count > 0)
			{
				string myLink = this.mWaypoint.Links[0];
				// The link covers the whole label text, and LinkData carries the address that
				// HandleLinkClicked opens.
				this.mLink.Links.Add(0, this.mLink.Text.Length, myLink);
				this.mToolTip.SetToolTip(this.mLink, myLink);
			}
		}

		/// <summary>
		/// The link heads the page, then one block per log: date, type and finders over the text.
		/// </summary>
		private void InitLogs()
		{
			this.mLogsLayout.SuspendLayout();
			this.mLogsLayout.Controls.Clear();
			this.mLogsLayout.Controls.Add(this.mLink);
			if (this.mGeoCache != null && this.mGeoCache.HasLogs)
			{
				// Example: a client width of 484 gives 474, and a width of 50 gives the floor of
				// 100. A MaximumSize height of 0 leaves height unlimited, so long texts wrap.
				int myWidth = Math.Max(this.ClientSize.Width - 10, 100);
				foreach (GeoCacheLogIntf_t myLog in this.mGeoCache.Logs)
				{
					Label myHeader = new Label();
					myHeader.AutoSize = true;
					myHeader.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
					myHeader.Text = myLog.Date + "  " + myLog.Type + "  " + myLog.FinderNames;
					Label myText = new Label();
					myText.AutoSize = true;
					myText.MaximumSize = new System.Drawing.Size(myWidth, 0);
					myText.Text = Module1.StripHtml(myLog.LogText);
					this.mLogsLayout.Controls.Add(myHeader);
					this.mLogsLayout.Controls.Add(myText);
				}
			}
			// Layout was suspended around the rebuild, so the panel is laid out once here.
			this.mLogsLayout.ResumeLayout(true);
		}

		/// <summary>
		/// Leaves the waypoint and geocache and frees the designer components.
		/// </summary>
		private void ReleaseResources()
		{
			if (this.mWaypoint != null)
			{
				// A new delegate for the same method and target removes the earlier subscription,
				// because delegates compare by target and method.
				this.mWaypoint.LinksChanged -= new EventHandler(HandleLinksChanged);
				this.mWaypoint = null;
			}
			if (this.mGeoCache != null)
			{
				this.mGeoCache.DataChanged -= new EventHandler(HandleLogsChanged);
				this.mGeoCache = null;
			}
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}

		private void HandleLinksChanged(object sender, EventArgs e)
		{
			this.InitLink();
		}

		private void HandleLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Null or empty link data is ignored.
			string myURLText = e.Link.LinkData as string;
			if (!string.IsNullOrEmpty(myURLText))
			{
				Module1.SpawnBrowser(myURLText);
			}
		}

		private void HandleMouseEnter(object aSender, EventArgs aEventArgs)
		{
			// Focus moves to the log panel whenever the pointer enters it.
			this.mLogsLayout.Focus();
		}

		private void HandleLogsChanged(object aSender, EventArgs aArgs)
		{
			this.InitLogs();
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
					// As in the constructor, the base dispose runs in a finally block.
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}
	}
}
