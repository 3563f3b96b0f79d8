namespace bc
{
    partial class WaypointPropertiesTab_t
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaypointPropertiesTab_t));
            this.mNameText = new NativeInterop.PropertiesTextBox_t();
            this.mDisplayMode = new System.Windows.Forms.ComboBox();
            this.mSymbol = new bc.WaypointSymbolCombo_t();
            this.mPosition = new NativeInterop.PropertiesTextBox_t();
            this.mPositionPreviewLabel = new System.Windows.Forms.Label();
            this.mElevation = new NativeInterop.PropertiesTextBox_t();
            this.mProximity = new NativeInterop.PropertiesTextBox_t();
            this.mTemperature = new NativeInterop.PropertiesTextBox_t();
            this.mStreet = new NativeInterop.PropertiesTextBox_t();
            this.mCity = new NativeInterop.PropertiesTextBox_t();
            this.mState = new NativeInterop.PropertiesTextBox_t();
            this.mZip = new NativeInterop.PropertiesTextBox_t();
            this.mCountry = new NativeInterop.PropertiesTextBox_t();
            this.mPhone = new NativeInterop.PropertiesTextBox_t();
            this.mDateLabel = new System.Windows.Forms.Label();
            this.mDateModified = new System.Windows.Forms.Label();
            this.mDateCreatedLabel = new System.Windows.Forms.Label();
            this.mDateCreated = new System.Windows.Forms.Label();
            this.mOuterLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.mDepthPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mDepth = new NativeInterop.PropertiesTextBox_t();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);

            System.Windows.Forms.TableLayoutPanel theNamePanel;
            System.Windows.Forms.Label theNameLabel;
            System.Windows.Forms.Label theStreetLabel;
            System.Windows.Forms.Label theCityLabel;
            System.Windows.Forms.Label theStateLabel;
            System.Windows.Forms.Label theZipLabel;
            System.Windows.Forms.Label theCountryLabel;
            System.Windows.Forms.Label thePhoneLabel;
            System.Windows.Forms.Label theSymbolLabel;
            System.Windows.Forms.Label thePositionLabel;
            System.Windows.Forms.Label theElevationLabel;
            System.Windows.Forms.Label theDepthLabel;
            System.Windows.Forms.Label theProximityLabel;
            System.Windows.Forms.Label theTemperatureLabel;
            System.Windows.Forms.TableLayoutPanel theDisplayPanel;
            System.Windows.Forms.TableLayoutPanel thePositionPanel;
            System.Windows.Forms.TableLayoutPanel theElevationPanel;
            System.Windows.Forms.TableLayoutPanel theProximityPanel;
            System.Windows.Forms.TableLayoutPanel theTemperaturePanel;
            System.Windows.Forms.TableLayoutPanel theStreetPanel;
            System.Windows.Forms.TableLayoutPanel theCityPanel;
            System.Windows.Forms.TableLayoutPanel theStatePanel;
            System.Windows.Forms.TableLayoutPanel theZipPanel;
            System.Windows.Forms.TableLayoutPanel theCountryPanel;
            System.Windows.Forms.TableLayoutPanel thePhonePanel;
            System.Windows.Forms.TableLayoutPanel theDatePanel;
            System.Windows.Forms.TableLayoutPanel theDateCreatedPanel;

            theNameLabel = new System.Windows.Forms.Label();
            theStreetLabel = new System.Windows.Forms.Label();
            theCityLabel = new System.Windows.Forms.Label();
            theStateLabel = new System.Windows.Forms.Label();
            theZipLabel = new System.Windows.Forms.Label();
            theCountryLabel = new System.Windows.Forms.Label();
            thePhoneLabel = new System.Windows.Forms.Label();
            theSymbolLabel = new System.Windows.Forms.Label();
            thePositionLabel = new System.Windows.Forms.Label();
            theElevationLabel = new System.Windows.Forms.Label();
            theDepthLabel = new System.Windows.Forms.Label();
            theProximityLabel = new System.Windows.Forms.Label();
            theTemperatureLabel = new System.Windows.Forms.Label();
            theNamePanel = new System.Windows.Forms.TableLayoutPanel();
            theDisplayPanel = new System.Windows.Forms.TableLayoutPanel();
            thePositionPanel = new System.Windows.Forms.TableLayoutPanel();
            theElevationPanel = new System.Windows.Forms.TableLayoutPanel();
            theProximityPanel = new System.Windows.Forms.TableLayoutPanel();
            theTemperaturePanel = new System.Windows.Forms.TableLayoutPanel();
            theStreetPanel = new System.Windows.Forms.TableLayoutPanel();
            theCityPanel = new System.Windows.Forms.TableLayoutPanel();
            theStatePanel = new System.Windows.Forms.TableLayoutPanel();
            theZipPanel = new System.Windows.Forms.TableLayoutPanel();
            theCountryPanel = new System.Windows.Forms.TableLayoutPanel();
            thePhonePanel = new System.Windows.Forms.TableLayoutPanel();
            theDatePanel = new System.Windows.Forms.TableLayoutPanel();
            theDateCreatedPanel = new System.Windows.Forms.TableLayoutPanel();
            theNamePanel.SuspendLayout();
            theDisplayPanel.SuspendLayout();
            thePositionPanel.SuspendLayout();
            theElevationPanel.SuspendLayout();
            theProximityPanel.SuspendLayout();
            theTemperaturePanel.SuspendLayout();
            theStreetPanel.SuspendLayout();
            theCityPanel.SuspendLayout();
            theStatePanel.SuspendLayout();
            theZipPanel.SuspendLayout();
            theCountryPanel.SuspendLayout();
            thePhonePanel.SuspendLayout();
            theDatePanel.SuspendLayout();
            theDateCreatedPanel.SuspendLayout();
            this.mOuterLayout.SuspendLayout();
            this.mDepthPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // theNameLabel
            // 
            resources.ApplyResources(theNameLabel, "theNameLabel");
            theNameLabel.Name = "theNameLabel";
            // 
            // theStreetLabel
            // 
            resources.ApplyResources(theStreetLabel, "theStreetLabel");
            theStreetLabel.Name = "theStreetLabel";
            // 
            // theCityLabel
            // 
            resources.ApplyResources(theCityLabel, "theCityLabel");
            theCityLabel.Name = "theCityLabel";
            // 
            // theStateLabel
            // 
            resources.ApplyResources(theStateLabel, "theStateLabel");
            theStateLabel.Name = "theStateLabel";
            // 
            // theZipLabel
            // 
            resources.ApplyResources(theZipLabel, "theZipLabel");
            theZipLabel.Name = "theZipLabel";
            // 
            // theCountryLabel
            // 
            resources.ApplyResources(theCountryLabel, "theCountryLabel");
            theCountryLabel.Name = "theCountryLabel";
            // 
            // thePhoneLabel
            // 
            resources.ApplyResources(thePhoneLabel, "thePhoneLabel");
            thePhoneLabel.Name = "thePhoneLabel";
            // 
            // theSymbolLabel
            // 
            resources.ApplyResources(theSymbolLabel, "theSymbolLabel");
            theSymbolLabel.Name = "theSymbolLabel";
            // 
            // thePositionLabel
            // 
            resources.ApplyResources(thePositionLabel, "thePositionLabel");
            thePositionLabel.Name = "thePositionLabel";
            // 
            // theElevationLabel
            // 
            resources.ApplyResources(theElevationLabel, "theElevationLabel");
            theElevationLabel.Name = "theElevationLabel";
            // 
            // theDepthLabel
            // 
            resources.ApplyResources(theDepthLabel, "theDepthLabel");
            theDepthLabel.Name = "theDepthLabel";
            // 
            // theProximityLabel
            // 
            resources.ApplyResources(theProximityLabel, "theProximityLabel");
            theProximityLabel.Name = "theProximityLabel";
            // 
            // theTemperatureLabel
            // 
            resources.ApplyResources(theTemperatureLabel, "theTemperatureLabel");
            theTemperatureLabel.Name = "theTemperatureLabel";
            // 
            // theNamePanel
            // 
            resources.ApplyResources(theNamePanel, "theNamePanel");
            theNamePanel.Controls.Add(this.mNameText, 1, 0);
            theNamePanel.Controls.Add(theNameLabel, 0, 0);
            theNamePanel.Name = "theNamePanel";
            // 
            // mNameText
            // 
            resources.ApplyResources(this.mNameText, "mNameText");
            this.mNameText.Name = "mNameText";
            // 
            // theDisplayPanel
            // 
            resources.ApplyResources(theDisplayPanel, "theDisplayPanel");
            theDisplayPanel.Controls.Add(this.mDisplayMode, 2, 0);
            theDisplayPanel.Controls.Add(this.mSymbol, 1, 0);
            theDisplayPanel.Controls.Add(theSymbolLabel, 0, 0);
            theDisplayPanel.Name = "theDisplayPanel";
            // 
            // mDisplayMode
            // 
            resources.ApplyResources(this.mDisplayMode, "mDisplayMode");
            this.mDisplayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mDisplayMode.FormattingEnabled = true;
            this.mDisplayMode.Name = "mDisplayMode";
            this.mToolTip.SetToolTip(this.mDisplayMode, resources.GetString("mDisplayMode.ToolTip"));
            // 
            // mSymbol
            // 
            this.mSymbol.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            resources.ApplyResources(this.mSymbol, "mSymbol");
            this.mSymbol.MinimumSize = new System.Drawing.Size(50, 0);
            this.mSymbol.Name = "mSymbol";
            // 
            // thePositionPanel
            // 
            resources.ApplyResources(thePositionPanel, "thePositionPanel");
            thePositionPanel.Controls.Add(this.mPosition, 1, 0);
            thePositionPanel.Controls.Add(thePositionLabel, 0, 0);
            thePositionPanel.Controls.Add(this.mPositionPreviewLabel, 1, 1);
            thePositionPanel.Name = "thePositionPanel";
            // 
            // mPosition
            // 
            resources.ApplyResources(this.mPosition, "mPosition");
            this.mPosition.Name = "mPosition";
            // 
            // mPositionPreviewLabel
            // 
            resources.ApplyResources(this.mPositionPreviewLabel, "mPositionPreviewLabel");
            this.mPositionPreviewLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mPositionPreviewLabel.Name = "mPositionPreviewLabel";
            // 
            // theElevationPanel
            // 
            resources.ApplyResources(theElevationPanel, "theElevationPanel");
            theElevationPanel.Controls.Add(this.mElevation, 1, 0);
            theElevationPanel.Controls.Add(theElevationLabel, 0, 0);
            theElevationPanel.Name = "theElevationPanel";
            // 
            // mElevation
            // 
            resources.ApplyResources(this.mElevation, "mElevation");
            this.mElevation.Name = "mElevation";
            // 
            // theProximityPanel
            // 
            resources.ApplyResources(theProximityPanel, "theProximityPanel");
            theProximityPanel.Controls.Add(this.mProximity, 1, 0);
            theProximityPanel.Controls.Add(theProximityLabel, 0, 0);
            theProximityPanel.Name = "theProximityPanel";
            // 
            // mProximity
            // 
            resources.ApplyResources(this.mProximity, "mProximity");
            this.mProximity.Name = "mProximity";
            // 
            // theTemperaturePanel
            // 
            resources.ApplyResources(theTemperaturePanel, "theTemperaturePanel");
            theTemperaturePanel.Controls.Add(this.mTemperature, 1, 0);
            theTemperaturePanel.Controls.Add(theTemperatureLabel, 0, 0);
            theTemperaturePanel.Name = "theTemperaturePanel";
            // 
            // mTemperature
            // 
            resources.ApplyResources(this.mTemperature, "mTemperature");
            this.mTemperature.Name = "mTemperature";
            // 
            // theStreetPanel
            // 
            resources.ApplyResources(theStreetPanel, "theStreetPanel");
            theStreetPanel.Controls.Add(this.mStreet, 1, 0);
            theStreetPanel.Controls.Add(theStreetLabel, 0, 0);
            theStreetPanel.Name = "theStreetPanel";
            // 
            // mStreet
            // 
            resources.ApplyResources(this.mStreet, "mStreet");
            this.mStreet.Name = "mStreet";
            // 
            // theCityPanel
            // 
            resources.ApplyResources(theCityPanel, "theCityPanel");
            theCityPanel.Controls.Add(this.mCity, 1, 0);
            theCityPanel.Controls.Add(theCityLabel, 0, 0);
            theCityPanel.Name = "theCityPanel";
            // 
            // mCity
            // 
            resources.ApplyResources(this.mCity, "mCity");
            this.mCity.Name = "mCity";
            // 
            // theStatePanel
            // 
            resources.ApplyResources(theStatePanel, "theStatePanel");
            theStatePanel.Controls.Add(this.mState, 1, 0);
            theStatePanel.Controls.Add(theStateLabel, 0, 0);
            theStatePanel.Name = "theStatePanel";
            // 
            // mState
            // 
            resources.ApplyResources(this.mState, "mState");
            this.mState.Name = "mState";
            // 
            // theZipPanel
            // 
            resources.ApplyResources(theZipPanel, "theZipPanel");
            theZipPanel.Controls.Add(this.mZip, 1, 0);
            theZipPanel.Controls.Add(theZipLabel, 0, 0);
            theZipPanel.Name = "theZipPanel";
            // 
            // mZip
            // 
            resources.ApplyResources(this.mZip, "mZip");
            this.mZip.Name = "mZip";
            // 
            // theCountryPanel
            // 
            resources.ApplyResources(theCountryPanel, "theCountryPanel");
            theCountryPanel.Controls.Add(this.mCountry, 1, 0);
            theCountryPanel.Controls.Add(theCountryLabel, 0, 0);
            theCountryPanel.Name = "theCountryPanel";
            // 
            // mCountry
            // 
            resources.ApplyResources(this.mCountry, "mCountry");
            this.mCountry.Name = "mCountry";
            // 
            // thePhonePanel
            // 
            resources.ApplyResources(thePhonePanel, "thePhonePanel");
            thePhonePanel.Controls.Add(this.mPhone, 1, 0);
            thePhonePanel.Controls.Add(thePhoneLabel, 0, 0);
            thePhonePanel.Name = "thePhonePanel";
            // 
            // mPhone
            // 
            resources.ApplyResources(this.mPhone, "mPhone");
            this.mPhone.Name = "mPhone";
            // 
            // theDatePanel
            // 
            resources.ApplyResources(theDatePanel, "theDatePanel");
            theDatePanel.Controls.Add(this.mDateLabel, 0, 0);
            theDatePanel.Controls.Add(this.mDateModified, 1, 0);
            theDatePanel.Name = "theDatePanel";
            // 
            // mDateLabel
            // 
            resources.ApplyResources(this.mDateLabel, "mDateLabel");
            this.mDateLabel.Name = "mDateLabel";
            // 
            // mDateModified
            // 
            resources.ApplyResources(this.mDateModified, "mDateModified");
            this.mDateModified.Name = "mDateModified";
            // 
            // theDateCreatedPanel
            // 
            resources.ApplyResources(theDateCreatedPanel, "theDateCreatedPanel");
            theDateCreatedPanel.Controls.Add(this.mDateCreatedLabel, 0, 0);
            theDateCreatedPanel.Controls.Add(this.mDateCreated, 1, 0);
            theDateCreatedPanel.Name = "theDateCreatedPanel";
            // 
            // mDateCreatedLabel
            // 
            resources.ApplyResources(this.mDateCreatedLabel, "mDateCreatedLabel");
            this.mDateCreatedLabel.Name = "mDateCreatedLabel";
            // 
            // mDateCreated
            // 
            resources.ApplyResources(this.mDateCreated, "mDateCreated");
            this.mDateCreated.Name = "mDateCreated";
            // 
            // mOuterLayout
            // 
            resources.ApplyResources(this.mOuterLayout, "mOuterLayout");
            this.mOuterLayout.Controls.Add(theNamePanel);
            this.mOuterLayout.Controls.Add(theDisplayPanel);
            this.mOuterLayout.Controls.Add(thePositionPanel);
            this.mOuterLayout.Controls.Add(theElevationPanel);
            this.mOuterLayout.Controls.Add(this.mDepthPanel);
            this.mOuterLayout.Controls.Add(theProximityPanel);
            this.mOuterLayout.Controls.Add(theTemperaturePanel);
            this.mOuterLayout.Controls.Add(theStreetPanel);
            this.mOuterLayout.Controls.Add(theCityPanel);
            this.mOuterLayout.Controls.Add(theStatePanel);
            this.mOuterLayout.Controls.Add(theZipPanel);
            this.mOuterLayout.Controls.Add(theCountryPanel);
            this.mOuterLayout.Controls.Add(thePhonePanel);
            this.mOuterLayout.Controls.Add(theDatePanel);
            this.mOuterLayout.Controls.Add(theDateCreatedPanel);
            this.mOuterLayout.Name = "mOuterLayout";
            // 
            // mDepthPanel
            // 
            resources.ApplyResources(this.mDepthPanel, "mDepthPanel");
            this.mDepthPanel.Controls.Add(this.mDepth, 1, 0);
            this.mDepthPanel.Controls.Add(theDepthLabel, 0, 0);
            this.mDepthPanel.Name = "mDepthPanel";
            // 
            // mDepth
            // 
            resources.ApplyResources(this.mDepth, "mDepth");
            this.mDepth.Name = "mDepth";
            // 
            // WaypointPropertiesTab_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mOuterLayout);
            this.Name = "WaypointPropertiesTab_t";
            theNamePanel.ResumeLayout(false);
            theNamePanel.PerformLayout();
            theDisplayPanel.ResumeLayout(false);
            thePositionPanel.ResumeLayout(false);
            thePositionPanel.PerformLayout();
            theElevationPanel.ResumeLayout(false);
            theElevationPanel.PerformLayout();
            theProximityPanel.ResumeLayout(false);
            theProximityPanel.PerformLayout();
            theTemperaturePanel.ResumeLayout(false);
            theTemperaturePanel.PerformLayout();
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
            theDatePanel.ResumeLayout(false);
            theDateCreatedPanel.ResumeLayout(false);
            this.mOuterLayout.ResumeLayout(false);
            this.mDepthPanel.ResumeLayout(false);
            this.mDepthPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel mOuterLayout;
        private NativeInterop.PropertiesTextBox_t mNameText;
        private System.Windows.Forms.ComboBox mDisplayMode;
        private WaypointSymbolCombo_t mSymbol;
        private NativeInterop.PropertiesTextBox_t mElevation;
        private NativeInterop.PropertiesTextBox_t mPosition;
        private System.Windows.Forms.Label mPositionPreviewLabel;
        private NativeInterop.PropertiesTextBox_t mProximity;
        private NativeInterop.PropertiesTextBox_t mTemperature;
        private NativeInterop.PropertiesTextBox_t mDepth;
        private NativeInterop.PropertiesTextBox_t mStreet;
        private NativeInterop.PropertiesTextBox_t mCity;
        private NativeInterop.PropertiesTextBox_t mState;
        private NativeInterop.PropertiesTextBox_t mZip;
        private NativeInterop.PropertiesTextBox_t mCountry;
        private NativeInterop.PropertiesTextBox_t mPhone;
        private System.Windows.Forms.Label mDateModified;
        private System.Windows.Forms.Label mDateCreated;
        private System.Windows.Forms.TableLayoutPanel mDepthPanel;
        private System.Windows.Forms.Label mDateLabel;
        private System.Windows.Forms.Label mDateCreatedLabel;
        private System.Windows.Forms.ToolTip mToolTip;
    }
}
