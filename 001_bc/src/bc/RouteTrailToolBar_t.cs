/*
 * Gives a route toolbar a drop-down button that shows the route's trail. ShowTrailOptions builds
 * four entries in fixed positions and subscribes to the route's TrailChanged. HandleTrailChanged
 * writes the trail's text into the first entry when the trail is known; otherwise it sets
 * mLaunchFindOnClick, so a click on the button starts a trail search and the drop-down closes
 * again. HideTrailOptions unsubscribes and clears the entries, and it runs first in
 * ShowTrailOptions and on disposal.
 */
namespace bc
{
	using NativeInterop;
	using gdb;
	using Standard;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.ExceptionServices;
	using System.Windows.Forms;

	internal partial class RouteTrailToolBar_t : ClickThroughToolStrip_t
	{
		public RouteTrailToolBar_t()
		{
			this.InitializeComponent();
			this.mToolStripDropDown.Click += new EventHandler(this.HandleToolStripClicked);
			this.mToolStripDropDown.DropDownOpening += new EventHandler(this.HandleDropDownOpening);
		}

		/// <summary>
		/// The drop-down lists the route's trail (index 0), a separator, the clear entry and the
		/// find entry (index 3), as HandleTrailChanged reads them, and follows the route's trail.
		/// </summary>
		public void ShowTrailOptions(RouteTag_t aRouteTag)
		{
			// Clears any earlier route so only one TrailChanged subscription exists at a time.
			this.HideTrailOptions();
			this.mRouteTag = aRouteTag;
			// Placeholder text, filled by HandleTrailChanged.
			this.mToolStripDropDown.DropDownItems.Add(new ToolStripMenuItem(string.Empty));
			this.mToolStripDropDown.DropDownItems.Add(new ToolStripSeparator());
			this.mToolStripDropDown.DropDownItems.Add(new ToolStripMenuItem(Module1.GetResourceManager().GetString("Clear trail"), null, new EventHandler(this.HandleTrailClearClicked)));
			this.mToolStripDropDown.DropDownItems.Add(new ToolStripMenuItem(Module1.GetResourceManager().GetString("Find trail"), null, new EventHandler(this.HandleTrailFindClicked)));
			this.mRouteTag.TrailChanged += new EventHandler(this.HandleTrailChanged);
			// Called directly once so the entries match the trail before any change event.
			this.HandleTrailChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// DropDownOpening cannot be cancelled; the drop-down is closed again when a click is to
		/// launch the trail search instead.
		/// </summary>
		private void HandleDropDownOpening(object sender, EventArgs e)
		{
			CancelEventArgs args = new CancelEventArgs();
			this.HandleToolStripOpening(sender, args);
			if (args.Cancel)
			{
				this.mToolStripDropDown.HideDropDown();
			}
		}


		public void HideTrailOptions()
		{
			if (this.mRouteTag != null)
			{
				this.mRouteTag.TrailChanged -= new EventHandler(this.HandleTrailChanged);
				this.mRouteTag = null;
			}
			this.mToolStripDropDown.DropDownItems.Clear();
		}

		private void ReleaseResources()
		{
			this.HideTrailOptions();
		}

		protected virtual void HandleTrailClearClicked(object sender, EventArgs e)
		{
			// A default-constructed trail pointer is assigned as the trail, then the route is
			// saved.
			NativeRouteTrailPointer t = new NativeRouteTrailPointer();
			this.mRouteTag.Trail = t;
			this.mRouteTag.SaveAsAutoRoute();
		}

		protected virtual void HandleTrailFindClicked(object sender, EventArgs e)
		{
			Module1.FindNamedTrails();
		}

		protected virtual unsafe void HandleTrailChanged(object sender, EventArgs e)
		{
			ToolStripItem item = this.mToolStripDropDown.DropDownItems[0];
			ToolStripItem item2 = this.mToolStripDropDown.DropDownItems[3];
			NativeRouteTrailPointer t = default(NativeRouteTrailPointer);
			// Each pointer taken from get_Trail is disposed in finally even if reading it throws;
			// the trail is fetched a second time to read its text.
			this.mRouteTag.get_Trail(ref t);
			bool isKnown;
			try
			{
				isKnown = t.IsKnown();
			}
			finally
			{
				t.Dispose();
			}
			if (isKnown)
			{
				NativeRouteTrailPointer t2 = default(NativeRouteTrailPointer);
				this.mRouteTag.get_Trail(ref t2);
				try
				{
					RouteTrail_t* trail = t2.Value();
					// The text read at a fixed offset inside the native trail becomes the first
					// entry's label.
					item.Text = Module1.ToManagedString((NativeString*) (((byte*) trail) + 8));
				}
				finally
				{
					t2.Dispose();
				}
				// With a known trail the button opens the drop-down with the trail entry selected;
				// an unknown trail makes clicks launch the search instead.
				this.mLaunchFindOnClick = false;
				this.mToolStripDropDown.SelectItem(item);
			}
			else
			{
				this.mLaunchFindOnClick = true;
				this.mToolStripDropDown.SelectItem(item2);
			}
		}

		protected virtual void HandleToolStripClicked(object sender, EventArgs e)
		{
			if (this.mLaunchFindOnClick)
			{
				Module1.FindNamedTrails();
			}
		}

		protected virtual void HandleToolStripOpening(object sender, CancelEventArgs e)
		{
			if (this.mLaunchFindOnClick)
			{
				e.Cancel = true;
			}
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(RouteTrailToolBar_t));
			base.ImageScalingSize = new Size(0x13, 0x13);
			this.mToolStripDropDown = new ToolStripDropDownButton_t();
			this.mToolStripDropDown.ShowBorder(true);
			this.mToolStripDropDown.ImageScaleWidth = base.ImageScalingSize.Width;
			base.SuspendLayout();
			resources.ApplyResources(this.mToolStripDropDown, "mToolStripDropDown");
			this.mToolStripDropDown.Name = "mToolStripDropDown";
			base.Items.AddRange(new ToolStripItem[] { this.mToolStripDropDown });
			base.ResumeLayout(false);
		}

		[HandleProcessCorruptedStateExceptions]
		protected override unsafe void Dispose(bool A_0)
		{
			// ReleaseResources runs only when disposing, and base.Dispose(true) runs in finally
			// even if it throws.
			if (A_0)
			{
				try
				{
					this.ReleaseResources();
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			base.Dispose(false);
		}
		protected ToolStripDropDownButton_t mToolStripDropDown;
		protected System.ComponentModel.Container components;
		protected RouteTag_t mRouteTag;
		/// <summary>
		/// True while the route has no known trail; read by the click and opening handlers.
		/// </summary>
		protected bool mLaunchFindOnClick;
	}
}
