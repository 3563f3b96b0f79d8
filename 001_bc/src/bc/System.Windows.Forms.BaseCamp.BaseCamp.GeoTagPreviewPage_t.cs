/*
 * A wizard page that lists the photos matched against a track and lets the user choose which of
 * them to geotag. SetDefaultState rebuilds the list from the parent dialog's PhotoMatches.
 * HandleNextClicked gathers the full paths of the checked rows and hands them, along with the
 * dialog's tagged and failed collections and its CreateWaypoints option, to
 * Module1.TagGeoTagPhotos. It then moves on to the results page. Back returns to the options page,
 * and Next, Back and Cancel are always enabled.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace bc {
	internal partial class GeoTagPreviewPage_t : WizardPage_t {
		public GeoTagPreviewPage_t(GeoTagDialog_t aParentDialog) {
			this.mParentDialog = aParentDialog;
			this.mImageList = new ImageList();
			try {
				this.InitializeComponent();
			}
			catch {
				// If building the controls throws, the partly built page is disposed before the
				// exception is rethrown, so its handles and components are released.
				base.Dispose(true);
				throw;
			}
		}

		public override bool EnableNext() {
			return true;
		}

		public override bool EnableBack() {
			return true;
		}

		public override bool EnableCancel() {
			return true;
		}

		/// <summary>
		/// The photos found, checked where the track gave them a position; the others carry the
		/// warning image.
		/// </summary>
		public override unsafe void SetDefaultState() {
			this.mPhotoListView.Items.Clear();
			foreach (GeoTagPhoto_t vPhoto in Module1.GeoTagPhotos(this.mParentDialog.PhotoMatches)) {
				ListViewItem vItem = this.mPhotoListView.Items.Add(System.IO.Path.GetFileName(vPhoto.Path));
				// The row text is only the file name, so the full path is kept in Tag for
				// HandleNextClicked to read back.
				vItem.Tag = vPhoto.Path;
				vItem.Checked = vPhoto.Placed;
				// Index 0 is the warning image named in InitializeComponent, and -1 shows no
				// image. Placed photos get no icon and unplaced ones get the warning.
				vItem.ImageIndex = vPhoto.Placed ? -1 : 0;
			}
		}

		/// <summary>Next tags the checked photos and shows the results.</summary>
		public override unsafe void HandleNextClicked(object sender, EventArgs e) {
			System.Collections.Generic.List<string> vChosen = new System.Collections.Generic.List<string>();
			foreach (ListViewItem vItem in this.mPhotoListView.CheckedItems) {
				vChosen.Add((string)vItem.Tag);
			}
			// The dialog's tagged and failed collections are filled here, and the results page
			// reads them next.
			Module1.TagGeoTagPhotos(this.mParentDialog.PhotoMatches, this.mParentDialog.GeoTaggedPhotos, this.mParentDialog.GeoTagFailedPhotos, vChosen, this.mParentDialog.Options.CreateWaypoints);
			this.mParentDialog.ShowPage(this.mParentDialog.ResultsPage);
		}

		public override void HandleBackClicked(object sender, EventArgs e) {
			this.mParentDialog.ShowPage(this.mParentDialog.OptionsPage);
		}

		private void InitializeComponent() {
			this.components = new global::System.ComponentModel.Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(GeoTagPreviewPage_t));
			System.Windows.Forms.TableLayoutPanel theListViewLayout = new System.Windows.Forms.TableLayoutPanel();
			System.Windows.Forms.ColumnHeader thePhotosHeader = new System.Windows.Forms.ColumnHeader();
			this.mPhotoListView = new System.Windows.Forms.ListView();
			this.mImageList = new System.Windows.Forms.ImageList(this.components);
			System.Windows.Forms.Label theListViewLabel = new System.Windows.Forms.Label();
			theListViewLayout.SuspendLayout();
			this.SuspendLayout();
			componentResourceManager.ApplyResources(theListViewLayout, "theListViewLayout");
			theListViewLayout.Controls.Add(this.mPhotoListView, 0, 1);
			theListViewLayout.Controls.Add(theListViewLabel, 0, 0);
			theListViewLayout.Name = "theListViewLayout";
			this.mPhotoListView.CheckBoxes = true;
			this.mPhotoListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]
			{
				thePhotosHeader
			});
			this.mPhotoListView.GridLines = true;
			componentResourceManager.ApplyResources(this.mPhotoListView, "mPhotoListView");
			this.mPhotoListView.MinimumSize = new Size(413, 135);
			this.mPhotoListView.Name = "mPhotoListView";
			this.mPhotoListView.UseCompatibleStateImageBehavior = false;
			this.mPhotoListView.View = View.Details;
			componentResourceManager.ApplyResources(thePhotosHeader, "thePhotosHeader");
			componentResourceManager.ApplyResources(theListViewLabel, "theListViewLabel");
			theListViewLabel.Name = "theListViewLabel";
			this.mImageList.ImageStream = (ImageListStreamer)componentResourceManager.GetObject("mImageList.ImageStream");
			this.mImageList.TransparentColor = Color.Transparent;
			this.mImageList.Images.SetKeyName(0, "warning_24.png");
			componentResourceManager.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(theListViewLayout);
			this.Name = "GeoTagPreviewPage_t";
			theListViewLayout.ResumeLayout(false);
			theListViewLayout.PerformLayout();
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
			// The finally block ensures the base disposal runs even if disposing the components
			// throws.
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

		private GeoTagDialog_t mParentDialog;

		private global::System.ComponentModel.IContainer components;

		private global::System.Windows.Forms.ListView mPhotoListView;

		private global::System.Windows.Forms.ImageList mImageList;
	}
}
