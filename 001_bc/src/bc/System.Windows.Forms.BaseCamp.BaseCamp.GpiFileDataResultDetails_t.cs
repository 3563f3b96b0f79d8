/*
 * A properties page showing a point's position in a text box above a web browser. It keeps the
 * position's PositionTag_t and exposes it through Position. HideProperties clears the position
 * box's bindings and unsubscribes from the settings events. While the subscription lasts, a change
 * to the geo settings refreshes the position binding so the text follows the new format.
 */
using NativeInterop;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace bc {
	internal partial class GpiFileDataResultDetails_t : UserControl, PropertiesControlIntf_t {
		public PositionTag_t Position {
			get {
				return this.mPositionTag;
			}
		}

		public virtual void HideProperties() {
			// This must be called when the page is hidden. Otherwise the settings events instance
			// keeps a delegate to this control and keeps updating it.
			this.mPosition.DataBindings.Clear();
			Module1.GetSettingsEventsInstance().GeoSettingsChanged -= new GeoSettingsChangedHandler_t(this.HandleGeoSettingsChanged);
		}

		private void InitializeComponent() {
			this.components = new global::System.ComponentModel.Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(GpiFileDataResultDetails_t));
			System.Windows.Forms.TableLayoutPanel thePositionPanel = new System.Windows.Forms.TableLayoutPanel();
			System.Windows.Forms.Label thePositionLabel = new System.Windows.Forms.Label();
			this.mPosition = new PropertiesTextBox_t();
			this.mOuterPanel = new System.Windows.Forms.TableLayoutPanel();
			this.mFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.mBrowser = new System.Windows.Forms.WebBrowser();
			this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
			thePositionPanel.SuspendLayout();
			this.mOuterPanel.SuspendLayout();
			this.mFlowPanel.SuspendLayout();
			this.SuspendLayout();
			componentResourceManager.ApplyResources(thePositionPanel, "thePositionPanel");
			thePositionPanel.Controls.Add(this.mPosition, 0, 0);
			thePositionPanel.Controls.Add(thePositionLabel, 0, 0);
			thePositionPanel.Name = "thePositionPanel";
			componentResourceManager.ApplyResources(this.mPosition, "mPosition");
			this.mPosition.Name = "mPosition";
			componentResourceManager.ApplyResources(thePositionLabel, "thePositionLabel");
			thePositionLabel.Name = "thePositionLabel";
			componentResourceManager.ApplyResources(this.mOuterPanel, "mOuterPanel");
			this.mOuterPanel.Controls.Add(this.mFlowPanel, 0, 0);
			this.mOuterPanel.Controls.Add(this.mBrowser, 0, 1);
			this.mOuterPanel.Name = "mOuterPanel";
			componentResourceManager.ApplyResources(this.mFlowPanel, "mFlowPanel");
			this.mOuterPanel.SetColumnSpan(this.mFlowPanel, 2);
			this.mFlowPanel.Controls.Add(thePositionPanel);
			this.mFlowPanel.Name = "mFlowPanel";
			this.mOuterPanel.SetColumnSpan(this.mBrowser, 2);
			componentResourceManager.ApplyResources(this.mBrowser, "mBrowser");
			this.mBrowser.MinimumSize = new Size(20, 20);
			this.mBrowser.Name = "mBrowser";
			componentResourceManager.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.mOuterPanel);
			this.Name = "GpiFileDataResultDetails_t";
			thePositionPanel.ResumeLayout(false);
			thePositionPanel.PerformLayout();
			this.mOuterPanel.ResumeLayout(false);
			this.mOuterPanel.PerformLayout();
			this.mFlowPanel.ResumeLayout(false);
			this.mFlowPanel.PerformLayout();
			this.ResumeLayout(false);
		}

		private void HandleGeoSettingsChanged() {
			Binding positionBinding = this.mPositionBinding;
			// With no binding set up, a settings change does nothing. Otherwise ReadValue pushes
			// the source value into the box and WriteValue writes the box back to the source.
			if (positionBinding != null) {
				positionBinding.ReadValue();
				this.mPositionBinding.WriteValue();
			}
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

		private global::System.Windows.Forms.TableLayoutPanel mOuterPanel;

		private global::System.Windows.Forms.FlowLayoutPanel mFlowPanel;

		private global::System.Windows.Forms.TableLayoutPanel mNavigationPanel;

		private PropertiesTextBox_t mPosition;

		private global::System.Windows.Forms.ToolTip mToolTip;

		private global::System.Windows.Forms.Binding mPositionBinding;

		private global::System.Windows.Forms.WebBrowser mBrowser;

		private global::System.Windows.Forms.Label mEmptyLabel;

		private PositionTag_t mPositionTag;
	}
}
