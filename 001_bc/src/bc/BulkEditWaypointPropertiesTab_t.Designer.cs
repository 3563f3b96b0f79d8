using System.Windows.Forms;

namespace bc
{
    internal partial class BulkEditWaypointPropertiesTab_t : System.Windows.Forms.UserControl, NativeInterop.PropertiesControlIntf_t
    {
        private System.ComponentModel.IContainer components;
        private System.Collections.Generic.IList<UserDataKey_t> mWaypoints;
        private NativeInterop.PropertiesTextBox_t mNameText;
        private System.Windows.Forms.ComboBox mDisplayMode;
        private WaypointSymbolCombo_t mSymbol;
        private NativeInterop.PropertiesTextBox_t mPosition;
        private NativeInterop.PropertiesTextBox_t mElevation;
        private NativeInterop.PropertiesTextBox_t mDepth;
        private NativeInterop.PropertiesTextBox_t mProximity;
        private NativeInterop.PropertiesTextBox_t mTemperature;
        private NativeInterop.PropertiesTextBox_t mStreet;
        private NativeInterop.PropertiesTextBox_t mCity;
        private NativeInterop.PropertiesTextBox_t mState;
        private NativeInterop.PropertiesTextBox_t mPostalCode;
        private NativeInterop.PropertiesTextBox_t mCountry;
        private NativeInterop.PropertiesTextBox_t mPhoneNumber;
        private System.Windows.Forms.ToolTip mToolTip;
        private string mDefaultElevation;
        private string mDefaultDepth;
        private string mDefaultProximity;
        private string mDefaultTemperature;
        private string mDefaultStreet;
        private string mDefaultCity;
        private string mDefaultState;
        private string mDefaultPostalCode;
        private string mDefaultCountry;
        private string mDefaultPhoneNumber;
        private bool mHasMultiSymbol;
        private bool mHasMultiPosition;
        private bool mHasMultiElevation;
        private bool mHasMultiDepth;
        private bool mHasMultiProximity;
        private bool mHasMultiTemperature;
        private bool mHasMultiDisplayMode;
        private bool mHasMultiStreet;
        private bool mHasMultiCity;
        private bool mHasMultiState;
        private bool mHasMultiPostalCode;
        private bool mHasMultiCountry;
        private bool mHasMultiPhoneNumber;
        private string mMultiValueStr;
        private System.Windows.Forms.Timer mTimer;

        public virtual unsafe void HideProperties()
        {
            Unregister();

            NativeInterop.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= new UnitsUpdatedHandler_t(HandleUnitsUpdated);
            Module1.GetSettingsEventsInstance().GeoSettingsChanged -= new GeoSettingsChangedHandler_t(HandleGeoSettingsChanged);
            Module1.GetSelection().DatabaseEvents().TransactionComplete -= new DatabaseTransactionCompleteEventHandler_t(HandleTransactionComplete);
            Module1.GetSelection().Events().BeforeSelectionChanged -= new SelectionEventHandler_t(HandleBeforeSelectionChanged);

            mWaypoints.Clear();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BulkEditWaypointPropertiesTab_t));
            FlowLayoutPanel theOuterLayout;
            TableLayoutPanel theNamePanel;
            TableLayoutPanel theDisplayPanel;
            TableLayoutPanel thePositionPanel;
            TableLayoutPanel theElevationPanel;
            TableLayoutPanel theDepthPanel;
            TableLayoutPanel theProximityPanel;
            TableLayoutPanel theTemperaturePanel;
            TableLayoutPanel theStreetPanel;
            TableLayoutPanel theCityPanel;
            TableLayoutPanel theStatePanel;
            TableLayoutPanel thePostalCodePanel;
            TableLayoutPanel theCountryPanel;
            TableLayoutPanel thePhoneNumberPanel;
            Label thePositionLabel = new Label();
            Label theElevationLabel = new Label();
            Label theProximityLabel = new Label();
            Label theTemperatureLabel = new Label();
            mNameText = new NativeInterop.PropertiesTextBox_t();
            Label theNameLabel;
            mDisplayMode = new System.Windows.Forms.ComboBox();
            mSymbol = new WaypointSymbolCombo_t();
            Label theDisplayModeLabel;
            mPosition = new NativeInterop.PropertiesTextBox_t();
            mElevation = new NativeInterop.PropertiesTextBox_t();
            mDepth = new NativeInterop.PropertiesTextBox_t();
            Label theDepthLabel;
            mProximity = new NativeInterop.PropertiesTextBox_t();
            mTemperature = new NativeInterop.PropertiesTextBox_t();
            mStreet = new NativeInterop.PropertiesTextBox_t();
            Label theStreetLable;
            mCity = new NativeInterop.PropertiesTextBox_t();
            Label theCityLabel;
            mState = new NativeInterop.PropertiesTextBox_t();
            Label theStateLabel;
            mPostalCode = new NativeInterop.PropertiesTextBox_t();
            Label thePostalCodeLabel;
            mCountry = new NativeInterop.PropertiesTextBox_t();
            Label theCountryLabel;
            mPhoneNumber = new NativeInterop.PropertiesTextBox_t();
            Label thePhoneNumberLabel;
            mToolTip = new System.Windows.Forms.ToolTip(this.components);
            theOuterLayout = new System.Windows.Forms.FlowLayoutPanel();
            theNamePanel = new System.Windows.Forms.TableLayoutPanel();
            theNameLabel = new System.Windows.Forms.Label();
            theDisplayPanel = new System.Windows.Forms.TableLayoutPanel();
            theDisplayModeLabel = new System.Windows.Forms.Label();
            thePositionPanel = new System.Windows.Forms.TableLayoutPanel();
            theElevationPanel = new System.Windows.Forms.TableLayoutPanel();
            theDepthPanel = new System.Windows.Forms.TableLayoutPanel();
            theDepthLabel = new System.Windows.Forms.Label();
            theProximityPanel = new System.Windows.Forms.TableLayoutPanel();
            theTemperaturePanel = new System.Windows.Forms.TableLayoutPanel();
            theStreetPanel = new System.Windows.Forms.TableLayoutPanel();
            theStreetLable = new System.Windows.Forms.Label();
            theCityPanel = new System.Windows.Forms.TableLayoutPanel();
            theCityLabel = new System.Windows.Forms.Label();
            theStatePanel = new System.Windows.Forms.TableLayoutPanel();
            theStateLabel = new System.Windows.Forms.Label();
            thePostalCodePanel = new System.Windows.Forms.TableLayoutPanel();
            thePostalCodeLabel = new System.Windows.Forms.Label();
            theCountryPanel = new System.Windows.Forms.TableLayoutPanel();
            theCountryLabel = new System.Windows.Forms.Label();
            thePhoneNumberPanel = new System.Windows.Forms.TableLayoutPanel();
            thePhoneNumberLabel = new System.Windows.Forms.Label();
            theOuterLayout.SuspendLayout();
            theNamePanel.SuspendLayout();
            theDisplayPanel.SuspendLayout();
            thePositionPanel.SuspendLayout();
            theElevationPanel.SuspendLayout();
            theDepthPanel.SuspendLayout();
            theProximityPanel.SuspendLayout();
            theTemperaturePanel.SuspendLayout();
            theStreetPanel.SuspendLayout();
            theCityPanel.SuspendLayout();
            theStatePanel.SuspendLayout();
            thePostalCodePanel.SuspendLayout();
            theCountryPanel.SuspendLayout();
            thePhoneNumberPanel.SuspendLayout();
            this.SuspendLayout();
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
            // theOuterLayout
            // 
            theOuterLayout.Controls.Add(theNamePanel);
            theOuterLayout.Controls.Add(theDisplayPanel);
            theOuterLayout.Controls.Add(thePositionPanel);
            theOuterLayout.Controls.Add(theElevationPanel);
            theOuterLayout.Controls.Add(theDepthPanel);
            theOuterLayout.Controls.Add(theProximityPanel);
            theOuterLayout.Controls.Add(theTemperaturePanel);
            theOuterLayout.Controls.Add(theStreetPanel);
            theOuterLayout.Controls.Add(theCityPanel);
            theOuterLayout.Controls.Add(theStatePanel);
            theOuterLayout.Controls.Add(thePostalCodePanel);
            theOuterLayout.Controls.Add(theCountryPanel);
            theOuterLayout.Controls.Add(thePhoneNumberPanel);
            resources.ApplyResources(theOuterLayout, "theOuterLayout");
            theOuterLayout.Name = "theOuterLayout";
            // 
            // theNamePanel
            // 
            resources.ApplyResources(theNamePanel, "theNamePanel");
            theNamePanel.Controls.Add(mNameText, 0, 0);
            theNamePanel.Controls.Add(theNameLabel, 0, 0);
            theNamePanel.Name = "theNamePanel";
            // 
            // mNameText
            // 
            resources.ApplyResources(mNameText, "mNameText");
            mNameText.Name = "mNameText";
            // 
            // theNameLabel
            // 
            resources.ApplyResources(theNameLabel, "theNameLabel");
            theNameLabel.Name = "theNameLabel";
            // 
            // theDisplayPanel
            // 
            resources.ApplyResources(theDisplayPanel, "theDisplayPanel");
            theDisplayPanel.Controls.Add(mDisplayMode, 0, 0);
            theDisplayPanel.Controls.Add(mSymbol, 0, 0);
            theDisplayPanel.Controls.Add(theDisplayModeLabel, 0, 0);
            theDisplayPanel.Name = "theDisplayPanel";
            // 
            // mDisplayMode
            // 
            resources.ApplyResources(mDisplayMode, "mDisplayMode");
            mDisplayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            mDisplayMode.FormattingEnabled = true;
            mDisplayMode.Name = "mDisplayMode";
            mToolTip.SetToolTip(mDisplayMode, resources.GetString("mDisplayMode.ToolTip"));
            // 
            // mSymbol
            // 
            mSymbol.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            resources.ApplyResources(mSymbol, "mSymbol");
            mSymbol.MinimumSize = new System.Drawing.Size(50, 0);
            mSymbol.Name = "mSymbol";
            // 
            // theDisplayModeLabel
            // 
            resources.ApplyResources(theDisplayModeLabel, "theDisplayModeLabel");
            theDisplayModeLabel.Name = "theDisplayModeLabel";
            // 
            // thePositionPanel
            // 
            resources.ApplyResources(thePositionPanel, "thePositionPanel");
            thePositionPanel.Controls.Add(mPosition, 0, 0);
            thePositionPanel.Controls.Add(thePositionLabel, 0, 0);
            thePositionPanel.Name = "thePositionPanel";
            // 
            // mPosition
            // 
            resources.ApplyResources(mPosition, "mPosition");
            mPosition.Name = "mPosition";
            // 
            // theElevationPanel
            // 
            resources.ApplyResources(theElevationPanel, "theElevationPanel");
            theElevationPanel.Controls.Add(mElevation, 0, 0);
            theElevationPanel.Controls.Add(theElevationLabel, 0, 0);
            theElevationPanel.Name = "theElevationPanel";
            // 
            // mElevation
            // 
            resources.ApplyResources(mElevation, "mElevation");
            mElevation.Name = "mElevation";
            // 
            // theDepthPanel
            // 
            resources.ApplyResources(theDepthPanel, "theDepthPanel");
            theDepthPanel.Controls.Add(mDepth, 0, 0);
            theDepthPanel.Controls.Add(theDepthLabel, 0, 0);
            theDepthPanel.Name = "theDepthPanel";
            // 
            // mDepth
            // 
            resources.ApplyResources(mDepth, "mDepth");
            mDepth.Name = "mDepth";
            // 
            // theDepthLabel
            // 
            resources.ApplyResources(theDepthLabel, "theDepthLabel");
            theDepthLabel.Name = "theDepthLabel";
            // 
            // theProximityPanel
            // 
            resources.ApplyResources(theProximityPanel, "theProximityPanel");
            theProximityPanel.Controls.Add(mProximity, 0, 0);
            theProximityPanel.Controls.Add(theProximityLabel, 0, 0);
            theProximityPanel.Name = "theProximityPanel";
            // 
            // mProximity
            // 
            resources.ApplyResources(mProximity, "mProximity");
            mProximity.Name = "mProximity";
            // 
            // theTemperaturePanel
            // 
            resources.ApplyResources(theTemperaturePanel, "theTemperaturePanel");
            theTemperaturePanel.Controls.Add(mTemperature, 0, 0);
            theTemperaturePanel.Controls.Add(theTemperatureLabel, 0, 0);
            theTemperaturePanel.Name = "theTemperaturePanel";
            // 
            // mTemperature
            // 
            resources.ApplyResources(mTemperature, "mTemperature");
            mTemperature.Name = "mTemperature";
            // 
            // theStreetPanel
            // 
            resources.ApplyResources(theStreetPanel, "theStreetPanel");
            theStreetPanel.Controls.Add(mStreet, 0, 0);
            theStreetPanel.Controls.Add(theStreetLable, 0, 0);
            theStreetPanel.Name = "theStreetPanel";
            // 
            // mStreet
            // 
            resources.ApplyResources(mStreet, "mStreet");
            mStreet.Name = "mStreet";
            // 
            // theStreetLable
            // 
            resources.ApplyResources(theStreetLable, "theStreetLable");
            theStreetLable.Name = "theStreetLable";
            // 
            // theCityPanel
            // 
            resources.ApplyResources(theCityPanel, "theCityPanel");
            theCityPanel.Controls.Add(mCity, 0, 0);
            theCityPanel.Controls.Add(theCityLabel, 0, 0);
            theCityPanel.Name = "theCityPanel";
            // 
            // mCity
            // 
            resources.ApplyResources(mCity, "mCity");
            mCity.Name = "mCity";
            // 
            // theCityLabel
            // 
            resources.ApplyResources(theCityLabel, "theCityLabel");
            theCityLabel.Name = "theCityLabel";
            // 
            // theStatePanel
            // 
            resources.ApplyResources(theStatePanel, "theStatePanel");
            theStatePanel.Controls.Add(mState, 0, 0);
            theStatePanel.Controls.Add(theStateLabel, 0, 0);
            theStatePanel.Name = "theStatePanel";
            // 
            // mState
            // 
            resources.ApplyResources(mState, "mState");
            mState.Name = "mState";
            // 
            // theStateLabel
            // 
            resources.ApplyResources(theStateLabel, "theStateLabel");
            theStateLabel.Name = "theStateLabel";
            // 
            // thePostalCodePanel
            // 
            resources.ApplyResources(thePostalCodePanel, "thePostalCodePanel");
            thePostalCodePanel.Controls.Add(mPostalCode, 0, 0);
            thePostalCodePanel.Controls.Add(thePostalCodeLabel, 0, 0);
            thePostalCodePanel.Name = "thePostalCodePanel";
            // 
            // mPostalCode
            // 
            resources.ApplyResources(mPostalCode, "mPostalCode");
            mPostalCode.Name = "mPostalCode";
            // 
            // thePostalCodeLabel
            // 
            resources.ApplyResources(thePostalCodeLabel, "thePostalCodeLabel");
            thePostalCodeLabel.Name = "thePostalCodeLabel";
            // 
            // theCountryPanel
            // 
            resources.ApplyResources(theCountryPanel, "theCountryPanel");
            theCountryPanel.Controls.Add(mCountry, 0, 0);
            theCountryPanel.Controls.Add(theCountryLabel, 0, 0);
            theCountryPanel.Name = "theCountryPanel";
            // 
            // mCountry
            // 
            resources.ApplyResources(mCountry, "mCountry");
            mCountry.Name = "mCountry";
            // 
            // theCountryLabel
            // 
            resources.ApplyResources(theCountryLabel, "theCountryLabel");
            theCountryLabel.Name = "theCountryLabel";
            // 
            // thePhoneNumberPanel
            // 
            resources.ApplyResources(thePhoneNumberPanel, "thePhoneNumberPanel");
            thePhoneNumberPanel.Controls.Add(mPhoneNumber, 0, 0);
            thePhoneNumberPanel.Controls.Add(thePhoneNumberLabel, 0, 0);
            thePhoneNumberPanel.Name = "thePhoneNumberPanel";
            // 
            // mPhoneNumber
            // 
            resources.ApplyResources(mPhoneNumber, "mPhoneNumber");
            mPhoneNumber.Name = "mPhoneNumber";
            // 
            // thePhoneNumberLabel
            // 
            resources.ApplyResources(thePhoneNumberLabel, "thePhoneNumberLabel");
            thePhoneNumberLabel.Name = "thePhoneNumberLabel";
            // 
            // BulkEditWaypointPropertiesTab_t
            // 
            this.Controls.Add(theOuterLayout);
            this.Name = "BulkEditWaypointPropertiesTab_t";
            resources.ApplyResources(this, "$this");
            theOuterLayout.ResumeLayout(false);
            theNamePanel.ResumeLayout(false);
            theNamePanel.PerformLayout();
            theDisplayPanel.ResumeLayout(false);
            theDisplayPanel.PerformLayout();
            thePositionPanel.ResumeLayout(false);
            thePositionPanel.PerformLayout();
            theElevationPanel.ResumeLayout(false);
            theElevationPanel.PerformLayout();
            theDepthPanel.ResumeLayout(false);
            theDepthPanel.PerformLayout();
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
            thePostalCodePanel.ResumeLayout(false);
            thePostalCodePanel.PerformLayout();
            theCountryPanel.ResumeLayout(false);
            theCountryPanel.PerformLayout();
            thePhoneNumberPanel.ResumeLayout(false);
            thePhoneNumberPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private void Redisplay()
        {
            Unregister();
            PopulateWaypointData();
            Register();
        }

        private void Register()
        {
            mSymbol.SymbolChanged += HandleSymbolChanged;

            mElevation.Enter += HandleElevationEnter;
            mElevation.KeyDown += HandleElevationKeyDown;
            mElevation.Validating += HandleElevationValidating;

            mDepth.Enter += HandleDepthEnter;
            mDepth.KeyDown += HandleDepthKeyDown;
            mDepth.Validating += HandleDepthValidating;

            mProximity.Enter += HandleProximityEnter;
            mProximity.KeyDown += HandleProximityKeyDown;
            mProximity.Validating += HandleProximityValidating;

            mTemperature.Enter += HandleTemperatureEnter;
            mTemperature.KeyDown += HandleTemperatureKeyDown;
            mTemperature.Validating += HandleTemperatureValidating;

            mStreet.Enter += HandleStreetEnter;
            mStreet.KeyDown += HandleStreetKeyDown;
            mStreet.Validating += HandleStreetValidating;

            mCity.Enter += HandleCityEnter;
            mCity.KeyDown += HandleCityKeyDown;
            mCity.Validating += HandleCityValidating;

            mState.Enter += HandleStateEnter;
            mState.KeyDown += HandleStateKeyDown;
            mState.Validating += HandleStateValidating;

            mPostalCode.Enter += HandlePostalCodeEnter;
            mPostalCode.KeyDown += HandlePostalCodeKeyDown;
            mPostalCode.Validating += HandlePostalCodeValidating;

            mCountry.Enter += HandleCountryEnter;
            mCountry.KeyDown += HandleCountryKeyDown;
            mCountry.Validating += HandleCountryValidating;

            mPhoneNumber.Enter += HandlePhoneNumberEnter;
            mPhoneNumber.KeyDown += HandlePhoneNumberKeyDown;
            mPhoneNumber.Validating += HandlePhoneNumberValidating;

            mDisplayMode.SelectedIndexChanged += HandleDisplayModeSelectedIndexChanged;
        }

        private void Unregister()
        {
            mTimer.Stop();

            mSymbol.SymbolChanged -= HandleSymbolChanged;

            mElevation.Enter -= HandleElevationEnter;
            mElevation.KeyDown -= HandleElevationKeyDown;
            mElevation.Validating -= HandleElevationValidating;

            mDepth.Enter -= HandleDepthEnter;
            mDepth.KeyDown -= HandleDepthKeyDown;
            mDepth.Validating -= HandleDepthValidating;

            mProximity.Enter -= HandleProximityEnter;
            mProximity.KeyDown -= HandleProximityKeyDown;
            mProximity.Validating -= HandleProximityValidating;

            mTemperature.Enter -= HandleTemperatureEnter;
            mTemperature.KeyDown -= HandleTemperatureKeyDown;
            mTemperature.Validating -= HandleTemperatureValidating;

            mStreet.Enter -= HandleStreetEnter;
            mStreet.KeyDown -= HandleStreetKeyDown;
            mStreet.Validating -= HandleStreetValidating;

            mCity.Enter -= HandleCityEnter;
            mCity.KeyDown -= HandleCityKeyDown;
            mCity.Validating -= HandleCityValidating;

            mState.Enter -= HandleStateEnter;
            mState.KeyDown -= HandleStateKeyDown;
            mState.Validating -= HandleStateValidating;

            mPostalCode.Enter -= HandlePostalCodeEnter;
            mPostalCode.KeyDown -= HandlePostalCodeKeyDown;
            mPostalCode.Validating -= HandlePostalCodeValidating;

            mCountry.Enter -= HandleCountryEnter;
            mCountry.KeyDown -= HandleCountryKeyDown;
            mCountry.Validating -= HandleCountryValidating;

            mPhoneNumber.Enter -= HandlePhoneNumberEnter;
            mPhoneNumber.KeyDown -= HandlePhoneNumberKeyDown;
            mPhoneNumber.Validating -= HandlePhoneNumberValidating;

            mDisplayMode.SelectedIndexChanged -= HandleDisplayModeSelectedIndexChanged;
        }

        private void StoreWaypoints()
        {
            HandleElevationChanged(this, System.EventArgs.Empty);
            HandleDepthChanged(this, System.EventArgs.Empty);
            HandleProximityChanged(this, System.EventArgs.Empty);
            HandleTemperatureChanged(this, System.EventArgs.Empty);
            HandleStreetChanged();
            HandleCityChanged();
            HandleStateChanged();
            HandlePostalCodeChanged();
            HandleCountryChanged();
            HandlePhoneNumberChanged();
        }

        private void HandleElevationChanged(object sender, System.EventArgs e)
        {
            mTimer.Stop();
            ValidateElevation();
        }

        private void HandleElevationEnter(object sender, System.EventArgs e)
        {
            mElevation.Enter -= HandleElevationEnter;
            mTimer.Tick += HandleElevationChanged;

            if (mHasMultiElevation)
            {
                mDefaultElevation = "";
                mElevation.Text = "";
            }
            else
            {
                mDefaultElevation = mElevation.Text;
            }
        }

        private void HandleElevationKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            mTimer.Stop();
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                mElevation.Text = mDefaultElevation;
                mElevation.Parent.Focus();
            }
            else
            {
                mTimer.Start();
            }
        }

        private void HandleElevationValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ValidateElevation())
            {
                mElevation.Enter += HandleElevationEnter;
                mTimer.Tick -= HandleElevationChanged;
                if (mHasMultiElevation && (string.IsNullOrEmpty(mElevation.Text)))
                {
                    mElevation.Text = this.mMultiValueStr;
                    mDefaultElevation = this.mMultiValueStr;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void HandleDepthChanged(object sender, System.EventArgs e)
        {
            mTimer.Stop();
            ValidateDepth();
        }

        private void HandleDepthEnter(object sender, System.EventArgs e)
        {
            mDepth.Enter -= HandleDepthEnter;
            mTimer.Tick += HandleDepthChanged;

            if (mHasMultiDepth)
            {
                mDefaultDepth = "";
                mDepth.Text = "";
            }
            else
            {
                mDefaultDepth = mDepth.Text;
            }
        }

        private void HandleDepthKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            mTimer.Stop();
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                mDepth.Text = mDefaultDepth;
                mDepth.Parent.Focus();
            }
            else
            {
                mTimer.Start();
            }
        }

        private void HandleDepthValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ValidateDepth())
            {
                mDepth.Enter += HandleDepthEnter;
                mTimer.Tick -= HandleDepthChanged;
                if (mHasMultiDepth && (string.IsNullOrEmpty(mDepth.Text)))
                {
                    mDepth.Text = this.mMultiValueStr;
                    mDefaultDepth = this.mMultiValueStr;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void HandleProximityChanged(object sender, System.EventArgs e)
        {
            mTimer.Stop();
            ValidateProximity();
        }

        private void HandleProximityEnter(object sender, System.EventArgs e)
        {
            mProximity.Enter -= HandleProximityEnter;
            mTimer.Tick += HandleProximityChanged;

            if (mHasMultiProximity)
            {
                mDefaultProximity = "";
                mProximity.Text = "";
            }
            else
            {
                mDefaultProximity = mProximity.Text;
            }
        }

        private void HandleProximityKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            mTimer.Stop();
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                mProximity.Text = mDefaultProximity;
                mProximity.Parent.Focus();
            }
            else
            {
                mTimer.Start();
            }
        }

        private void HandleProximityValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ValidateProximity())
            {
                mProximity.Enter += HandleProximityEnter;
                mTimer.Tick -= HandleProximityChanged;
                if (mHasMultiProximity && (string.IsNullOrEmpty(mProximity.Text)))
                {
                    mProximity.Text = this.mMultiValueStr;
                    mDefaultProximity = this.mMultiValueStr;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void HandleTemperatureChanged(object sender, System.EventArgs e)
        {
            mTimer.Stop();
            ValidateTemperature();
        }

        private void HandleTemperatureEnter(object sender, System.EventArgs e)
        {
            mTemperature.Enter -= HandleTemperatureEnter;
            mTimer.Tick += HandleTemperatureChanged;

            if (mHasMultiTemperature)
            {
                mDefaultTemperature = "";
                mTemperature.Text = "";
            }
            else
            {
                mDefaultTemperature = mTemperature.Text;
            }
        }

        private void HandleTemperatureKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            mTimer.Stop();
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                mTemperature.Text = mDefaultTemperature;
                mTemperature.Parent.Focus();
            }
            else
            {
                mTimer.Start();
            }
        }

        private void HandleTemperatureValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ValidateTemperature())
            {
                mTemperature.Enter += HandleTemperatureEnter;
                mTimer.Tick -= HandleTemperatureChanged;
                if (mHasMultiTemperature && (string.IsNullOrEmpty(mTemperature.Text)))
                {
                    mTemperature.Text = this.mMultiValueStr;
                    mDefaultTemperature = this.mMultiValueStr;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void HandleStreetEnter(object sender, System.EventArgs e)
        {
            mStreet.Enter -= HandleStreetEnter;

            if (mHasMultiStreet)
            {
                mDefaultStreet = "";
                mStreet.Text = "";
            }
            else
            {
                mDefaultStreet = mStreet.Text;
            }
        }

        private void HandleStreetKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            mTimer.Stop();
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                mStreet.Text = mDefaultStreet;
                mStreet.Parent.Focus();
            }
            else
            {
                mTimer.Start();
            }
        }

        private void HandleStreetValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            HandleStreetChanged();
            mStreet.Enter += HandleStreetEnter;
            if (mHasMultiStreet && (string.IsNullOrEmpty(mStreet.Text)))
            {
                mStreet.Text = this.mMultiValueStr;
                mDefaultStreet = this.mMultiValueStr;
            }
        }

        private void HandleCityEnter(object sender, System.EventArgs e)
        {
            mCity.Enter -= HandleCityEnter;

            if (mHasMultiCity)
            {
                mDefaultCity = "";
                mCity.Text = "";
            }
            else
            {
                mDefaultCity = mCity.Text;
            }
        }

        private void HandleCityKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            mTimer.Stop();
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                mCity.Text = mDefaultCity;
                mCity.Parent.Focus();
            }
            else
            {
                mTimer.Start();
            }
        }

        private void HandleCityValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            HandleCityChanged();
            mCity.Enter += HandleCityEnter;
            if (mHasMultiCity && (string.IsNullOrEmpty(mCity.Text)))
            {
                mCity.Text = this.mMultiValueStr;
                mDefaultCity = this.mMultiValueStr;
            }
        }

        private void HandleStateEnter(object sender, System.EventArgs e)
        {
            mState.Enter -= HandleStateEnter;

            if (mHasMultiState)
            {
                mDefaultState = "";
                mState.Text = "";
            }
            else
            {
                mDefaultState = mState.Text;
            }
        }

        private void HandleStateKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            mTimer.Stop();
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                mState.Text = mDefaultState;
                mState.Parent.Focus();
            }
            else
            {
                mTimer.Start();
            }
        }

        private void HandleStateValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            HandleStateChanged();
            mState.Enter += HandleStateEnter;
            if (mHasMultiState && (string.IsNullOrEmpty(mState.Text)))
            {
                mState.Text = this.mMultiValueStr;
                mDefaultState = this.mMultiValueStr;
            }
        }

        private void HandlePostalCodeEnter(object sender, System.EventArgs e)
        {
            mPostalCode.Enter -= HandlePostalCodeEnter;

            if (mHasMultiPostalCode)
            {
                mDefaultPostalCode = "";
                mPostalCode.Text = "";
            }
            else
            {
                mDefaultPostalCode = mPostalCode.Text;
            }
        }

        private void HandlePostalCodeKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            mTimer.Stop();
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                mPostalCode.Text = mDefaultPostalCode;
                mPostalCode.Parent.Focus();
            }
            else
            {
                mTimer.Start();
            }
        }

        private void HandlePostalCodeValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            HandlePostalCodeChanged();
            mPostalCode.Enter += HandlePostalCodeEnter;
            if (mHasMultiPostalCode && (string.IsNullOrEmpty(mPostalCode.Text)))
            {
                mPostalCode.Text = this.mMultiValueStr;
                mDefaultPostalCode = this.mMultiValueStr;
            }
        }

        private void HandleCountryEnter(object sender, System.EventArgs e)
        {
            mCountry.Enter -= HandleCountryEnter;

            if (mHasMultiCountry)
            {
                mDefaultCountry = "";
                mCountry.Text = "";
            }
            else
            {
                mDefaultCountry = mCountry.Text;
            }
        }

        private void HandleCountryKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            mTimer.Stop();
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                mCountry.Text = mDefaultCountry;
                mCountry.Parent.Focus();
            }
            else
            {
                mTimer.Start();
            }
        }

        private void HandleCountryValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            HandleCountryChanged();
            mCountry.Enter += HandleCountryEnter;
            if (mHasMultiCountry && (string.IsNullOrEmpty(mCountry.Text)))
            {
                mCountry.Text = this.mMultiValueStr;
                mDefaultCountry = this.mMultiValueStr;
            }
        }

        private void HandlePhoneNumberEnter(object sender, System.EventArgs e)
        {
            mPhoneNumber.Enter -= HandlePhoneNumberEnter;

            if (mHasMultiPhoneNumber)
            {
                mDefaultPhoneNumber = "";
                mPhoneNumber.Text = "";
            }
            else
            {
                mDefaultPhoneNumber = mPhoneNumber.Text;
            }
        }

        private void HandlePhoneNumberKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            mTimer.Stop();
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                mPhoneNumber.Text = mDefaultPhoneNumber;
                mPhoneNumber.Parent.Focus();
            }
            else
            {
                mTimer.Start();
            }
        }

        private void HandlePhoneNumberValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            HandlePhoneNumberChanged();
            mPhoneNumber.Enter += HandlePhoneNumberEnter;
            if (mHasMultiPhoneNumber && (string.IsNullOrEmpty(mPhoneNumber.Text)))
            {
                mPhoneNumber.Text = this.mMultiValueStr;
                mDefaultPhoneNumber = this.mMultiValueStr;
            }
        }

        private unsafe void HandleTransactionComplete(Standard.TableChanges* aTableChanges)
        {
            const int TT_WAYPOINT = 1;
            if (((int)*aTableChanges & TT_WAYPOINT) != 0 && mWaypoints.Count > 0)
            {
                Redisplay();
            }
        }

        private void HandleGeoSettingsChanged()
        {
            Redisplay();
        }

        private void HandleUnitsUpdated()
        {
            Redisplay();
        }

        private void HandleBeforeSelectionChanged()
        {
            StoreWaypoints();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
