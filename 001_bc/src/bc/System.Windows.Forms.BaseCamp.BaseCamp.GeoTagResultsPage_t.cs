/*
 * A final wizard page that reports how geotagging went. Each photo in the dialog's GeoTaggedPhotos
 * is listed with its position, formatted under the current geo settings. Each photo in
 * GeoTagFailedPhotos is listed with the warning image. A label shows the count of tagged photos.
 * Back returns to the location page, but only when PhotoMatches reports no skipped photos.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace bc {
	internal unsafe partial class GeoTagResultsPage_t : WizardPage_t {
		public GeoTagResultsPage_t(GeoTagDialog_t aParentDialog) {
			this.mParentDialog = aParentDialog;
			try {
				this.InitializeComponent();
			}
			catch {
				base.Dispose(true);
				throw;
			}
		}

		public override bool EnableBack() {
			// The skipped count is read through the pointer to the match data. Any skipped photo
			// disables Back.
			return this.mParentDialog.PhotoMatches->SkippedPhotos.Count <= 0;
		}

		public override bool EnableFinish() {
			return true;
		}

		/// <summary>Each tagged photo with the position it was given, then each that failed.</summary>
		public override unsafe void SetDefaultState() {
			this.mGeoTagResults.Items.Clear();
			foreach (GeoTagPhoto_t vPhoto in Module1.GeoTagPhotos(this.mParentDialog.GeoTaggedPhotos)) {
				// The position is copied into a local so that its address can be viewed as a
				// geo.Position_t for the tag. The using block disposes the tag once the text has
				// been built.
				long vPosition = vPhoto.Position;
				using (PositionTag_t vTag = new PositionTag_t((geo.Position_t*)&vPosition)) {
					this.mGeoTagResults.Items.Add(System.IO.Path.GetFileName(vPhoto.Path) + ": " + Module1.FormatPositionWithGeoSettings(vTag));
				}
			}
			foreach (GeoTagPhoto_t vPhoto in Module1.GeoTagPhotos(this.mParentDialog.GeoTagFailedPhotos)) {
				// The second argument is image index 0, the warning image, which marks a photo
				// that was not tagged.
				this.mGeoTagResults.Items.Add(System.IO.Path.GetFileName(vPhoto.Path), 0);
			}
			// The count comes from a fresh GeoTagPhotos call on the tagged set. For example, three
			// tagged photos give "3 photos geotagged.".
			this.mConfirmation.Text = Module1.GeoTagPhotos(this.mParentDialog.GeoTaggedPhotos).Count + " photos geotagged.";
		}

		public override void HandleBackClicked(object sender, EventArgs e) {
			this.mParentDialog.ShowPage(this.mParentDialog.LocationPage);
		}

		private void InitializeComponent() {
			this.components = new global::System.ComponentModel.Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(GeoTagResultsPage_t));
			System.Windows.Forms.TableLayoutPanel theMainLayout = new System.Windows.Forms.TableLayoutPanel();
			System.Windows.Forms.ColumnHeader thePhotosHeader = new System.Windows.Forms.ColumnHeader();
			this.mGeoTagResults = new System.Windows.Forms.ListView();
			this.mConfirmation = new System.Windows.Forms.Label();
			this.mImageList = new System.Windows.Forms.ImageList(this.components);
			theMainLayout.SuspendLayout();
			this.SuspendLayout();
			componentResourceManager.ApplyResources(theMainLayout, "theMainLayout");
			theMainLayout.Controls.Add(this.mGeoTagResults, 0, 1);
			theMainLayout.Controls.Add(this.mConfirmation, 0, 0);
			theMainLayout.Name = "theMainLayout";
			this.mGeoTagResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]
			{
				thePhotosHeader
			});
			this.mGeoTagResults.GridLines = true;
			componentResourceManager.ApplyResources(this.mGeoTagResults, "mGeoTagResults");
			this.mGeoTagResults.MinimumSize = new Size(413, 135);
			this.mGeoTagResults.Name = "mGeoTagResults";
			this.mGeoTagResults.UseCompatibleStateImageBehavior = false;
			this.mGeoTagResults.View = View.Details;
			componentResourceManager.ApplyResources(thePhotosHeader, "thePhotosHeader");
			componentResourceManager.ApplyResources(this.mConfirmation, "mConfirmation");
			this.mConfirmation.Name = "mConfirmation";
			this.mImageList.ImageStream = (ImageListStreamer)componentResourceManager.GetObject("mImageList.ImageStream");
			this.mImageList.TransparentColor = Color.Transparent;
			this.mImageList.Images.SetKeyName(0, "warning_24.png");
			componentResourceManager.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(theMainLayout);
			this.Name = "GeoTagResultsPage_t";
			theMainLayout.ResumeLayout(false);
			theMainLayout.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void DestroyComponents() {
			if (components != null) {
				components.Dispose();
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing) {
			if (disposing) {
				try {
					this.DestroyComponents();
				}
				finally {
					base.Dispose(true);
				}
			}
			else {
				base.Dispose(false);
			}
		}

		private global::System.ComponentModel.IContainer components;

		private global::System.Windows.Forms.ListView mGeoTagResults;

		private global::System.Windows.Forms.Label mConfirmation;

		private global::System.Windows.Forms.ImageList mImageList;

		private GeoTagDialog_t mParentDialog;
	}
}
