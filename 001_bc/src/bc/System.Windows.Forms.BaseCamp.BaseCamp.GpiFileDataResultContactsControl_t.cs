/*
 * A control that shows a point's contact details read-only. The fields are street, city, state,
 * zip, country, two phone numbers, fax, email, homepage and extra info. Each field is a label and
 * text box pair in its own table panel, and these panels are stacked in a flow layout in that
 * order. Display can be called again to replace every value.
 */
using NativeInterop;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace bc {
	internal class GpiFileDataResultContactsControl_t : UserControl {
		public GpiFileDataResultContactsControl_t() {
			try {
				this.InitializeComponent();
				// Column alignment must run after InitializeComponent, because the panels exist
				// only from then on.
				Module1.AlignTableColumns(this.mOuterLayout);
			}
			catch {
				base.Dispose(true);
				throw;
			}
		}

		public void Display(string aStreet, string aCity, string aState, string aZip, string aCountry, string aPhone, string aPhone2, string aFax, string aEmail, string aHomepage, string aExtraInfo) {
			// Every box is made read-only on each call, whatever the designer resources set, so
			// the shown values cannot be edited.
			this.mStreet.ReadOnly = true;
			this.mCity.ReadOnly = true;
			this.mState.ReadOnly = true;
			this.mZip.ReadOnly = true;
			this.mCountry.ReadOnly = true;
			this.mPhone.ReadOnly = true;
			this.mPhone2.ReadOnly = true;
			this.mFax.ReadOnly = true;
			this.mEmail.ReadOnly = true;
			this.mHomepage.ReadOnly = true;
			this.mExtraInfo.ReadOnly = true;
			this.mStreet.Text = aStreet;
			this.mCity.Text = aCity;
			this.mState.Text = aState;
			this.mZip.Text = aZip;
			this.mCountry.Text = aCountry;
			this.mPhone.Text = aPhone;
			this.mPhone2.Text = aPhone2;
			this.mFax.Text = aFax;
			this.mEmail.Text = aEmail;
			this.mHomepage.Text = aHomepage;
			this.mExtraInfo.Text = aExtraInfo;
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing) {
			if (disposing) {
				base.Dispose(true);
			}
			else {
				base.Dispose(false);
			}
		}

		/// <summary>
		/// In every panel the label sits in column 0 and the text box in column 1, which is what
		/// AlignTableColumns lines up.
		/// </summary>
		private void InitializeComponent() {
			this.components = new global::System.ComponentModel.Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(GpiFileDataResultContactsControl_t));
			System.Windows.Forms.TableLayoutPanel thePhonePanel = new System.Windows.Forms.TableLayoutPanel();
			System.Windows.Forms.TableLayoutPanel theZipPanel = new System.Windows.Forms.TableLayoutPanel();
			System.Windows.Forms.TableLayoutPanel theStatePanel = new System.Windows.Forms.TableLayoutPanel();
			System.Windows.Forms.TableLayoutPanel theCountryPanel = new System.Windows.Forms.TableLayoutPanel();
			System.Windows.Forms.TableLayoutPanel theCityPanel = new System.Windows.Forms.TableLayoutPanel();
			System.Windows.Forms.TableLayoutPanel theEmailPanel = new System.Windows.Forms.TableLayoutPanel();
			System.Windows.Forms.TableLayoutPanel theStreetPanel = new System.Windows.Forms.TableLayoutPanel();
			System.Windows.Forms.TableLayoutPanel theFaxPanel = new System.Windows.Forms.TableLayoutPanel();
			System.Windows.Forms.TableLayoutPanel theExtraPanel = new System.Windows.Forms.TableLayoutPanel();
			System.Windows.Forms.TableLayoutPanel thePhone2Panel = new System.Windows.Forms.TableLayoutPanel();
			System.Windows.Forms.TableLayoutPanel theHomepagePanel = new System.Windows.Forms.TableLayoutPanel();
			this.mPhone2 = new PropertiesTextBox_t();
			System.Windows.Forms.Label thePhone2Label = new System.Windows.Forms.Label();
			this.mFax = new PropertiesTextBox_t();
			System.Windows.Forms.Label theFaxLabel = new System.Windows.Forms.Label();
			this.mEmail = new PropertiesTextBox_t();
			System.Windows.Forms.Label theEmailLabel = new System.Windows.Forms.Label();
			this.mExtraInfo = new PropertiesTextBox_t();
			System.Windows.Forms.Label theStreetLabel = new System.Windows.Forms.Label();
			this.mStreet = new PropertiesTextBox_t();
			System.Windows.Forms.Label theCityLabel = new System.Windows.Forms.Label();
			this.mCity = new PropertiesTextBox_t();
			System.Windows.Forms.Label theStateLabel = new System.Windows.Forms.Label();
			this.mState = new PropertiesTextBox_t();
			System.Windows.Forms.Label theZipLabel = new System.Windows.Forms.Label();
			this.mZip = new PropertiesTextBox_t();
			System.Windows.Forms.Label theCountryLabel = new System.Windows.Forms.Label();
			this.mCountry = new PropertiesTextBox_t();
			System.Windows.Forms.Label thePhoneLabel = new System.Windows.Forms.Label();
			this.mPhone = new PropertiesTextBox_t();
			System.Windows.Forms.Label theHomepageLabel = new System.Windows.Forms.Label();
			this.mHomepage = new PropertiesTextBox_t();
			System.Windows.Forms.Label theExtraLabel = new System.Windows.Forms.Label();
			this.mOuterLayout = new System.Windows.Forms.FlowLayoutPanel();
			this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
			thePhone2Panel.SuspendLayout();
			theFaxPanel.SuspendLayout();
			theEmailPanel.SuspendLayout();
			theExtraPanel.SuspendLayout();
			theStreetPanel.SuspendLayout();
			theCityPanel.SuspendLayout();
			theStatePanel.SuspendLayout();
			theZipPanel.SuspendLayout();
			theCountryPanel.SuspendLayout();
			thePhonePanel.SuspendLayout();
			theHomepagePanel.SuspendLayout();
			this.mOuterLayout.SuspendLayout();
			this.SuspendLayout();
			componentResourceManager.ApplyResources(thePhone2Label, "thePhone2Label");
			thePhone2Label.Name = "thePhone2Label";
			componentResourceManager.ApplyResources(theStreetLabel, "theStreetLabel");
			theStreetLabel.Name = "theStreetLabel";
			componentResourceManager.ApplyResources(theCityLabel, "theCityLabel");
			theCityLabel.Name = "theCityLabel";
			componentResourceManager.ApplyResources(theStateLabel, "theStateLabel");
			theStateLabel.Name = "theStateLabel";
			componentResourceManager.ApplyResources(theZipLabel, "theZipLabel");
			theZipLabel.Name = "theZipLabel";
			componentResourceManager.ApplyResources(theCountryLabel, "theCountryLabel");
			theCountryLabel.Name = "theCountryLabel";
			componentResourceManager.ApplyResources(thePhoneLabel, "thePhoneLabel");
			thePhoneLabel.Name = "thePhoneLabel";
			componentResourceManager.ApplyResources(theFaxLabel, "theFaxLabel");
			theFaxLabel.Name = "theFaxLabel";
			componentResourceManager.ApplyResources(theEmailLabel, "theEmailLabel");
			theEmailLabel.Name = "theEmailLabel";
			componentResourceManager.ApplyResources(theHomepageLabel, "theHomepageLabel");
			theHomepageLabel.Name = "theHomepageLabel";
			componentResourceManager.ApplyResources(theExtraLabel, "theExtraLabel");
			theExtraLabel.Name = "theExtraLabel";
			componentResourceManager.ApplyResources(thePhone2Panel, "thePhone2Panel");
			thePhone2Panel.Controls.Add(this.mPhone2, 1, 0);
			thePhone2Panel.Controls.Add(thePhone2Label, 0, 0);
			thePhone2Panel.Name = "thePhone2Panel";
			componentResourceManager.ApplyResources(this.mPhone2, "mPhone2");
			this.mPhone2.Name = "mPhone2";
			componentResourceManager.ApplyResources(theFaxPanel, "theFaxPanel");
			theFaxPanel.Controls.Add(this.mFax, 1, 0);
			theFaxPanel.Controls.Add(theFaxLabel, 0, 0);
			theFaxPanel.Name = "theFaxPanel";
			componentResourceManager.ApplyResources(this.mFax, "mFax");
			this.mFax.Name = "mFax";
			componentResourceManager.ApplyResources(theEmailPanel, "theEmailPanel");
			theEmailPanel.Controls.Add(this.mEmail, 1, 0);
			theEmailPanel.Controls.Add(theEmailLabel, 0, 0);
			theEmailPanel.Name = "theEmailPanel";
			componentResourceManager.ApplyResources(this.mEmail, "mEmail");
			this.mEmail.Name = "mEmail";
			componentResourceManager.ApplyResources(theExtraPanel, "theExtraPanel");
			theExtraPanel.Controls.Add(this.mExtraInfo, 1, 0);
			theExtraPanel.Controls.Add(theExtraLabel, 0, 0);
			theExtraPanel.Name = "theExtraPanel";
			componentResourceManager.ApplyResources(this.mExtraInfo, "mExtraInfo");
			this.mExtraInfo.Name = "mExtraInfo";
			componentResourceManager.ApplyResources(theStreetPanel, "theStreetPanel");
			theStreetPanel.Controls.Add(this.mStreet, 1, 0);
			theStreetPanel.Controls.Add(theStreetLabel, 0, 0);
			theStreetPanel.Name = "theStreetPanel";
			componentResourceManager.ApplyResources(this.mStreet, "mStreet");
			this.mStreet.Name = "mStreet";
			componentResourceManager.ApplyResources(theCityPanel, "theCityPanel");
			theCityPanel.Controls.Add(this.mCity, 1, 0);
			theCityPanel.Controls.Add(theCityLabel, 0, 0);
			theCityPanel.Name = "theCityPanel";
			componentResourceManager.ApplyResources(this.mCity, "mCity");
			this.mCity.Name = "mCity";
			componentResourceManager.ApplyResources(theStatePanel, "theStatePanel");
			theStatePanel.Controls.Add(this.mState, 1, 0);
			theStatePanel.Controls.Add(theStateLabel, 0, 0);
			theStatePanel.Name = "theStatePanel";
			componentResourceManager.ApplyResources(this.mState, "mState");
			this.mState.Name = "mState";
			componentResourceManager.ApplyResources(theZipPanel, "theZipPanel");
			theZipPanel.Controls.Add(this.mZip, 1, 0);
			theZipPanel.Controls.Add(theZipLabel, 0, 0);
			theZipPanel.Name = "theZipPanel";
			componentResourceManager.ApplyResources(this.mZip, "mZip");
			this.mZip.Name = "mZip";
			componentResourceManager.ApplyResources(theCountryPanel, "theCountryPanel");
			theCountryPanel.Controls.Add(this.mCountry, 1, 0);
			theCountryPanel.Controls.Add(theCountryLabel, 0, 0);
			theCountryPanel.Name = "theCountryPanel";
			componentResourceManager.ApplyResources(this.mCountry, "mCountry");
			this.mCountry.Name = "mCountry";
			componentResourceManager.ApplyResources(thePhonePanel, "thePhonePanel");
			thePhonePanel.Controls.Add(this.mPhone, 1, 0);
			thePhonePanel.Controls.Add(thePhoneLabel, 0, 0);
			thePhonePanel.Name = "thePhonePanel";
			componentResourceManager.ApplyResources(this.mPhone, "mPhone");
			this.mPhone.Name = "mPhone";
			componentResourceManager.ApplyResources(theHomepagePanel, "theHomepagePanel");
			theHomepagePanel.Controls.Add(this.mHomepage, 1, 0);
			theHomepagePanel.Controls.Add(theHomepageLabel, 0, 0);
			theHomepagePanel.Name = "theHomepagePanel";
			componentResourceManager.ApplyResources(this.mHomepage, "mHomepage");
			this.mHomepage.Name = "mHomepage";
			componentResourceManager.ApplyResources(this.mOuterLayout, "mOuterLayout");
			this.mOuterLayout.Controls.Add(theStreetPanel);
			this.mOuterLayout.Controls.Add(theCityPanel);
			this.mOuterLayout.Controls.Add(theStatePanel);
			this.mOuterLayout.Controls.Add(theZipPanel);
			this.mOuterLayout.Controls.Add(theCountryPanel);
			this.mOuterLayout.Controls.Add(thePhonePanel);
			this.mOuterLayout.Controls.Add(thePhone2Panel);
			this.mOuterLayout.Controls.Add(theFaxPanel);
			this.mOuterLayout.Controls.Add(theEmailPanel);
			this.mOuterLayout.Controls.Add(theHomepagePanel);
			this.mOuterLayout.Controls.Add(theExtraPanel);
			this.mOuterLayout.Name = "mOuterLayout";
			this.Controls.Add(this.mOuterLayout);
			componentResourceManager.ApplyResources(this, "$this");
			this.Name = "GpiFileDataResultContactsControl_t";
			thePhone2Panel.ResumeLayout(false);
			thePhone2Panel.PerformLayout();
			theFaxPanel.ResumeLayout(false);
			theFaxPanel.PerformLayout();
			theEmailPanel.ResumeLayout(false);
			theEmailPanel.PerformLayout();
			theExtraPanel.ResumeLayout(false);
			theExtraPanel.PerformLayout();
			theStreetPanel.ResumeLayout(false);
			theStreetPanel.PerformLayout();
			theCityPanel.ResumeLayout(false);
			theCityPanel.PerformLayout();
			theStatePanel.ResumeLayout(false);
			theStatePanel.PerformLayout();
			theZipPanel.ResumeLayout(false);
			theZipPanel.PerformLayout();
			theCountryPanel.ResumeLayout(false);
			theCountryPanel.PerformLayout();
			thePhonePanel.ResumeLayout(false);
			thePhonePanel.PerformLayout();
			theHomepagePanel.ResumeLayout(false);
			theHomepagePanel.PerformLayout();
			this.mOuterLayout.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private global::System.ComponentModel.IContainer components;

		private global::System.Windows.Forms.FlowLayoutPanel mOuterLayout;

		private PropertiesTextBox_t mStreet;

		private PropertiesTextBox_t mCity;

		private PropertiesTextBox_t mState;

		private PropertiesTextBox_t mZip;

		private PropertiesTextBox_t mCountry;

		private PropertiesTextBox_t mPhone;

		private PropertiesTextBox_t mPhone2;

		private PropertiesTextBox_t mFax;

		private PropertiesTextBox_t mEmail;

		private PropertiesTextBox_t mHomepage;

		private PropertiesTextBox_t mExtraInfo;

		private System.Windows.Forms.ToolTip mToolTip;
	}
}
