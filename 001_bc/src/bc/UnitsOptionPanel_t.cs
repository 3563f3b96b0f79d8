/*
 * An options page for units, headings and position settings. The constructor first builds a
 * MeasurementOptions_t from the user settings' ApplicationOptions and binds the unit combos to it.
 * It then fills the grid and datum combos from Module1 lookups, selecting the values the engine
 * currently uses. The heading box takes a typed magnetic variation such as E7.5, and key handlers
 * filter it as it is typed. ValidateUserMagneticVariation parses the box into mMagneticVariation,
 * which is shared state read back when the text is reformatted. UpdateAppOptions checks that
 * variation, writes the chosen grid to the DataBindingConverter_t singleton and saves the
 * measurement options.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace bc
{
    internal unsafe partial class UnitsOptionPanel_t : OptionPanel_t
    {
        public override string Text { get { return "Units"; } }
        public override string Description { get { return "Units"; } }
        /// <summary>
        /// Maps each grid name shown in mGridCombo to its integer grid value; the combo holds only
        /// the keys, so a selection is turned back into a value by looking its text up here.
        /// </summary>
        Dictionary<string, int> mGridTypes;
        /// <summary>
        /// Datum names to integer datum types, compared with Settings()-&gt;Position.Datum.Type to
        /// find the datum in use.
        /// </summary>
        Dictionary<string, int> mDatumTypes;
        /// <summary>
        /// The unit combos read and write this object through data bindings, and UpdateAppOptions
        /// saves it into the options it is given.
        /// </summary>
        MeasurementOptions_t mMeasurementOptions;
        public MeasurementOptions_t MeasurementOptions { get { return mMeasurementOptions; } }

        /// <summary>
        /// The unit combos are bound to a fresh set of measurement options; the grid and datum
        /// combos list the engine's grids and datums with the ones in use selected.
        /// </summary>
        public UnitsOptionPanel_t() {
            // Must exist before InitializeMeasurementGroup runs, since every unit binding points
            // at it.
            mMeasurementOptions = new MeasurementOptions_t(Module1.GetUserSettings().ApplicationOptions);
            InitializeComponent();
            // Created before SelectedIndex is set below, because that raises
            // HandleHeadingSelectedIndexChanged, which calls mToolTip.Hide.
            mToolTip = new ToolTip();
            InitializeMeasurementGroup();

            // The order matters: index 3 is the entry that HandleHeadingSelectedIndexChanged and
            // ValidateUserMagneticVariation treat as user-entered.
            mHeadingCombo.Items.AddRange(new object[] { "Auto magnetic north", "True north", "Grid north", "User magnetic north" });
            // Raises SelectedIndexChanged, which disables the heading box because index 0 is not
            // 3.
            mHeadingCombo.SelectedIndex = 0;
            // mMagneticVariation still holds its default 0.0 here, so the box starts as E0.0 (with
            // the culture's decimal separator).
            mHeadingBox.Text = MagneticVariationString(mMagneticVariation);

            mGridTypes = new Dictionary<string, int>();
            Module1.GetGridTypes(mGridTypes);
            foreach (KeyValuePair<string, int> theGrid in mGridTypes) {
                mGridCombo.Items.Add(theGrid.Key);
                // If no grid value matches the singleton's Grid, nothing is selected; the
                // properties button then does nothing and UpdateAppOptions leaves Grid unchanged.
                if (theGrid.Value == (int)NativeInterop.Singleton_t<DataBindingConverter_t>.Instance.Grid) {
                    mGridCombo.SelectedItem = theGrid.Key;
                }
            }
            mDatumTypes = new Dictionary<string, int>();
            Module1.GetDatumTypes(mDatumTypes);
            foreach (KeyValuePair<string, int> theDatum in mDatumTypes) {
                mDatumCombo.Items.Add(theDatum.Key);
                // Selecting the datum raises HandleDatumSelectedIndexChanged, which shows the
                // properties button because this datum matches the one in settings.
                if (theDatum.Value == geo.Global.Settings()->Position.Datum.Type) {
                    mDatumCombo.SelectedItem = theDatum.Key;
                }
            }
        }

        private void HandleGridPropertiesClick(object sender, EventArgs e) {
            if (mGridCombo.SelectedItem != null) {
                // The lookup cannot miss, since every combo item was added from this dictionary's
                // keys.
                Module1.ShowGridProperties(this, mGridTypes[mGridCombo.SelectedItem.ToString()]);
            }
        }

        private void HandleDatumPropertiesClick(object sender, EventArgs e) {
            if (mDatumCombo.SelectedItem != null) {
                Module1.ShowDatumProperties(this, mDatumTypes[mDatumCombo.SelectedItem.ToString()]);
            }
        }

        #region Generated Code
        void DisposeComponents() {
            if (components != null) { components.Dispose(); }
        }

        /// <summary>
        /// Builds the layout with layout suspended and wires the handlers for the heading combo,
        /// the heading box (Leave, KeyUp, KeyPress), the datum combo and both properties buttons.
        /// The heading box upper-cases input, which is why later checks compare only against
        /// capital letters. The main table stacks measurement, grade, heading and position groups
        /// in rows 0 to 3.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(global::bc.UnitsOptionPanel_t));
            this.mHeadingCombo = new System.Windows.Forms.ComboBox();
            this.mHeadingBox = new System.Windows.Forms.TextBox();
            this.mMeasurementSystemCombo = new System.Windows.Forms.ComboBox();
            this.mCustomTable = new System.Windows.Forms.TableLayoutPanel();
            this.mDistanceLabel = new System.Windows.Forms.Label();
            this.mDistanceCombo = new System.Windows.Forms.ComboBox();
            this.mElevationLabel = new System.Windows.Forms.Label();
            this.mElevationCombo = new System.Windows.Forms.ComboBox();
            this.mDepthLabel = new System.Windows.Forms.Label();
            this.mDepthCombo = new System.Windows.Forms.ComboBox();
            this.mAreaLabel = new System.Windows.Forms.Label();
            this.mAreaCombo = new System.Windows.Forms.ComboBox();
            this.mTempLabel = new System.Windows.Forms.Label();
            this.mTempCombo = new System.Windows.Forms.ComboBox();
            this.mPresLabel = new System.Windows.Forms.Label();
            this.mPresCombo = new System.Windows.Forms.ComboBox();
            this.mGridCombo = new System.Windows.Forms.ComboBox();
            this.mGridProperties = new System.Windows.Forms.Button();
            this.mDatumCombo = new System.Windows.Forms.ComboBox();
            this.mDatumProperties = new System.Windows.Forms.Button();
            this.mGradeGroup = new System.Windows.Forms.GroupBox();
            this.mGradeCombo = new System.Windows.Forms.ComboBox();

            TableLayoutPanel theMainTable;
            GroupBox theMeasurementGroup;
            GroupBox theHeadingGroup;
            TableLayoutPanel theHeadingLayout;
            GroupBox thePositionGroup;
            TableLayoutPanel thePositionLayout;
            Label theDatumLabel;
            Label theGridLabel;
            theHeadingGroup = new GroupBox();
            theHeadingLayout = new TableLayoutPanel();
            theMeasurementGroup = new GroupBox();
            thePositionGroup = new GroupBox();
            thePositionLayout = new TableLayoutPanel();
            theGridLabel = new Label();
            theDatumLabel = new Label();
            theMainTable = new TableLayoutPanel();
            theHeadingGroup.SuspendLayout();
            theHeadingLayout.SuspendLayout();
            theMeasurementGroup.SuspendLayout();
            this.mCustomTable.SuspendLayout();
            thePositionGroup.SuspendLayout();
            thePositionLayout.SuspendLayout();
            theMainTable.SuspendLayout();
            this.mGradeGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // theHeadingGroup
            // 
            resources.ApplyResources(theHeadingGroup, "theHeadingGroup");
            theHeadingGroup.Controls.Add(theHeadingLayout);
            theHeadingGroup.Name = "theHeadingGroup";
            theHeadingGroup.TabStop = false;
            // 
            // theHeadingLayout
            // 
            resources.ApplyResources(theHeadingLayout, "theHeadingLayout");
            theHeadingLayout.Controls.Add(this.mHeadingCombo, 0, 0);
            theHeadingLayout.Controls.Add(this.mHeadingBox, 1, 0);
            theHeadingLayout.Name = "theHeadingLayout";
            // 
            // mHeadingCombo
            // 
            this.mHeadingCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mHeadingCombo.FormattingEnabled = true;
            resources.ApplyResources(this.mHeadingCombo, "mHeadingCombo");
            this.mHeadingCombo.Name = "mHeadingCombo";
            this.mHeadingCombo.SelectedIndexChanged += new System.EventHandler(this.HandleHeadingSelectedIndexChanged);
            // 
            // mHeadingBox
            // 
            this.mHeadingBox.BackColor = System.Drawing.SystemColors.Window;
            this.mHeadingBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.mHeadingBox, "mHeadingBox");
            this.mHeadingBox.Name = "mHeadingBox";
            this.mHeadingBox.Leave += new System.EventHandler(this.HandleHeadingBoxLeave);
            this.mHeadingBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleHeadingBoxKeyUp);
            this.mHeadingBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleHeadingBoxKeyPress);
            // 
            // theMeasurementGroup
            // 
            resources.ApplyResources(theMeasurementGroup, "theMeasurementGroup");
            theMeasurementGroup.Controls.Add(this.mMeasurementSystemCombo);
            theMeasurementGroup.Controls.Add(this.mCustomTable);
            theMeasurementGroup.Name = "theMeasurementGroup";
            theMeasurementGroup.TabStop = false;
            // 
            // mMeasurementSystemCombo
            // 
            this.mMeasurementSystemCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mMeasurementSystemCombo.FormattingEnabled = true;
            resources.ApplyResources(this.mMeasurementSystemCombo, "mMeasurementSystemCombo");
            this.mMeasurementSystemCombo.Name = "mMeasurementSystemCombo";
            // 
            // mCustomTable
            // 
            resources.ApplyResources(this.mCustomTable, "mCustomTable");
            this.mCustomTable.Controls.Add(this.mDistanceLabel, 0, 0);
            this.mCustomTable.Controls.Add(this.mDistanceCombo, 1, 0);
            this.mCustomTable.Controls.Add(this.mElevationLabel, 0, 1);
            this.mCustomTable.Controls.Add(this.mElevationCombo, 1, 1);
            this.mCustomTable.Controls.Add(this.mDepthLabel, 0, 2);
            this.mCustomTable.Controls.Add(this.mDepthCombo, 1, 2);
            this.mCustomTable.Controls.Add(this.mAreaLabel, 0, 3);
            this.mCustomTable.Controls.Add(this.mAreaCombo, 1, 3);
            this.mCustomTable.Controls.Add(this.mTempLabel, 0, 4);
            this.mCustomTable.Controls.Add(this.mTempCombo, 1, 4);
            this.mCustomTable.Controls.Add(this.mPresLabel, 0, 5);
            this.mCustomTable.Controls.Add(this.mPresCombo, 1, 5);
            this.mCustomTable.Name = "mCustomTable";
            // 
            // mDistanceLabel
            // 
            resources.ApplyResources(this.mDistanceLabel, "mDistanceLabel");
            this.mDistanceLabel.Name = "mDistanceLabel";
            // 
            // mDistanceCombo
            // 
            this.mDistanceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mDistanceCombo.FormattingEnabled = true;
            resources.ApplyResources(this.mDistanceCombo, "mDistanceCombo");
            this.mDistanceCombo.Name = "mDistanceCombo";
            // 
            // mElevationLabel
            // 
            resources.ApplyResources(this.mElevationLabel, "mElevationLabel");
            this.mElevationLabel.Name = "mElevationLabel";
            // 
            // mElevationCombo
            // 
            this.mElevationCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElevationCombo.FormattingEnabled = true;
            resources.ApplyResources(this.mElevationCombo, "mElevationCombo");
            this.mElevationCombo.Name = "mElevationCombo";
            // 
            // mDepthLabel
            // 
            resources.ApplyResources(this.mDepthLabel, "mDepthLabel");
            this.mDepthLabel.Name = "mDepthLabel";
            // 
            // mDepthCombo
            // 
            this.mDepthCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mDepthCombo.FormattingEnabled = true;
            resources.ApplyResources(this.mDepthCombo, "mDepthCombo");
            this.mDepthCombo.Name = "mDepthCombo";
            // 
            // mAreaLabel
            // 
            resources.ApplyResources(this.mAreaLabel, "mAreaLabel");
            this.mAreaLabel.Name = "mAreaLabel";
            // 
            // mAreaCombo
            // 
            this.mAreaCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mAreaCombo.FormattingEnabled = true;
            resources.ApplyResources(this.mAreaCombo, "mAreaCombo");
            this.mAreaCombo.Name = "mAreaCombo";
            // 
            // mTempLabel
            // 
            resources.ApplyResources(this.mTempLabel, "mTempLabel");
            this.mTempLabel.Name = "mTempLabel";
            // 
            // mTempCombo
            // 
            this.mTempCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mTempCombo.FormattingEnabled = true;
            resources.ApplyResources(this.mTempCombo, "mTempCombo");
            this.mTempCombo.Name = "mTempCombo";
            // 
            // mPresLabel
            // 
            resources.ApplyResources(this.mPresLabel, "mPresLabel");
            this.mPresLabel.Name = "mPresLabel";
            // 
            // mPresCombo
            // 
            this.mPresCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mPresCombo.FormattingEnabled = true;
            resources.ApplyResources(this.mPresCombo, "mPresCombo");
            this.mPresCombo.Name = "mPresCombo";
            // 
            // thePositionGroup
            // 
            resources.ApplyResources(thePositionGroup, "thePositionGroup");
            thePositionGroup.Controls.Add(thePositionLayout);
            thePositionGroup.Name = "thePositionGroup";
            thePositionGroup.TabStop = false;
            // 
            // thePositionLayout
            // 
            resources.ApplyResources(thePositionLayout, "thePositionLayout");
            thePositionLayout.Controls.Add(theGridLabel, 0, 0);
            thePositionLayout.Controls.Add(this.mGridCombo, 1, 0);
            thePositionLayout.Controls.Add(this.mGridProperties, 2, 0);
            thePositionLayout.Controls.Add(theDatumLabel, 0, 1);
            thePositionLayout.Controls.Add(this.mDatumCombo, 1, 1);
            thePositionLayout.Controls.Add(this.mDatumProperties, 2, 1);
            thePositionLayout.Name = "thePositionLayout";
            // 
            // theGridLabel
            // 
            resources.ApplyResources(theGridLabel, "theGridLabel");
            theGridLabel.Name = "theGridLabel";
            // 
            // mGridCombo
            // 
            resources.ApplyResources(this.mGridCombo, "mGridCombo");
            this.mGridCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mGridCombo.FormattingEnabled = true;
            this.mGridCombo.MaximumSize = new System.Drawing.Size(200, 0);
            this.mGridCombo.Name = "mGridCombo";
            // 
            // mGridProperties
            // 
            resources.ApplyResources(this.mGridProperties, "mGridProperties");
            this.mGridProperties.Name = "mGridProperties";
            this.mGridProperties.UseVisualStyleBackColor = true;
            this.mGridProperties.Click += new System.EventHandler(this.HandleGridPropertiesClick);
            // 
            // theDatumLabel
            // 
            resources.ApplyResources(theDatumLabel, "theDatumLabel");
            theDatumLabel.Name = "theDatumLabel";
            // 
            // mDatumCombo
            // 
            resources.ApplyResources(this.mDatumCombo, "mDatumCombo");
            this.mDatumCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mDatumCombo.FormattingEnabled = true;
            this.mDatumCombo.MaximumSize = new System.Drawing.Size(200, 0);
            this.mDatumCombo.Name = "mDatumCombo";
            this.mDatumCombo.SelectedIndexChanged += new System.EventHandler(this.HandleDatumSelectedIndexChanged);
            // 
            // mDatumProperties
            // 
            resources.ApplyResources(this.mDatumProperties, "mDatumProperties");
            this.mDatumProperties.Name = "mDatumProperties";
            this.mDatumProperties.UseVisualStyleBackColor = true;
            this.mDatumProperties.Click += new System.EventHandler(this.HandleDatumPropertiesClick);
            // 
            // theMainTable
            // 
            resources.ApplyResources(theMainTable, "theMainTable");
            theMainTable.Controls.Add(theMeasurementGroup, 0, 0);
            theMainTable.Controls.Add(theHeadingGroup, 0, 2);
            theMainTable.Controls.Add(thePositionGroup, 0, 3);
            theMainTable.Controls.Add(this.mGradeGroup, 0, 1);
            theMainTable.Name = "theMainTable";
            // 
            // mGradeGroup
            // 
            resources.ApplyResources(this.mGradeGroup, "mGradeGroup");
            this.mGradeGroup.Controls.Add(this.mGradeCombo);
            this.mGradeGroup.Name = "mGradeGroup";
            this.mGradeGroup.TabStop = false;
            // 
            // mGradeCombo
            // 
            this.mGradeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mGradeCombo.FormattingEnabled = true;
            resources.ApplyResources(this.mGradeCombo, "mGradeCombo");
            this.mGradeCombo.Name = "mGradeCombo";
            // 
            // UnitsOptionPanel_t
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(theMainTable);
            this.Name = "UnitsOptionPanel_t";
            theHeadingGroup.ResumeLayout(false);
            theHeadingGroup.PerformLayout();
            theHeadingLayout.ResumeLayout(false);
            theHeadingLayout.PerformLayout();
            theMeasurementGroup.ResumeLayout(false);
            theMeasurementGroup.PerformLayout();
            this.mCustomTable.ResumeLayout(false);
            this.mCustomTable.PerformLayout();
            thePositionGroup.ResumeLayout(false);
            thePositionGroup.PerformLayout();
            thePositionLayout.ResumeLayout(false);
            thePositionLayout.PerformLayout();
            theMainTable.ResumeLayout(false);
            theMainTable.PerformLayout();
            this.mGradeGroup.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Each unit combo lists a source collection from mMeasurementOptions, shows each item's
        /// Name and takes its SelectedValue from Self. SelectedValue is two-way bound with
        /// OnPropertyChanged, so a pick writes to the options at once. Each combo and its label
        /// also share one Enabled binding, so they grey out together.
        /// </summary>
        private void InitializeMeasurementGroup() {
            // Measurement System binding
            this.mMeasurementSystemCombo.DisplayMember = "Name";
            this.mMeasurementSystemCombo.ValueMember = "Self";
            this.mMeasurementSystemCombo.DataSource = this.mMeasurementOptions.MeasurementSystemSource;
            // Formatting is off, and the update mode pushes the value on every change rather than
            // on validation.
            this.mMeasurementSystemCombo.DataBindings.Add("SelectedValue", this.mMeasurementOptions, "MeasurementSystem",
                false, DataSourceUpdateMode.OnPropertyChanged);

            // Area combo binding
            this.mAreaCombo.DisplayMember = "Name";
            this.mAreaCombo.ValueMember = "Self";
            this.mAreaCombo.DataSource = this.mMeasurementOptions.AreaSource;
            this.mAreaCombo.DataBindings.Add("SelectedValue", this.mMeasurementOptions, "Area",
                false, DataSourceUpdateMode.OnPropertyChanged);
            this.mAreaCombo.DataBindings.Add("Enabled", this.mMeasurementOptions, "AreaEnabled",
                false, DataSourceUpdateMode.OnPropertyChanged);
            this.mAreaLabel.DataBindings.Add("Enabled", this.mMeasurementOptions, "AreaEnabled",
                false, DataSourceUpdateMode.OnPropertyChanged);

            // Depth combo binding
            this.mDepthCombo.DisplayMember = "Name";
            this.mDepthCombo.ValueMember = "Self";
            this.mDepthCombo.DataSource = this.mMeasurementOptions.DepthSource;
            this.mDepthCombo.DataBindings.Add("SelectedValue", this.mMeasurementOptions, "Depth",
                false, DataSourceUpdateMode.OnPropertyChanged);
            this.mDepthCombo.DataBindings.Add("Enabled", this.mMeasurementOptions, "DepthEnabled",
                false, DataSourceUpdateMode.OnPropertyChanged);
            this.mDepthLabel.DataBindings.Add("Enabled", this.mMeasurementOptions, "DepthEnabled",
                false, DataSourceUpdateMode.OnPropertyChanged);

            // Distance combo binding
            this.mDistanceCombo.DisplayMember = "Name";
            this.mDistanceCombo.ValueMember = "Self";
            this.mDistanceCombo.DataSource = this.mMeasurementOptions.DistanceSource;
            this.mDistanceCombo.DataBindings.Add("SelectedValue", this.mMeasurementOptions, "Distance",
                false, DataSourceUpdateMode.OnPropertyChanged);
            this.mDistanceCombo.DataBindings.Add("Enabled", this.mMeasurementOptions, "DistanceEnabled",
                false, DataSourceUpdateMode.OnPropertyChanged);
            this.mDistanceLabel.DataBindings.Add("Enabled", this.mMeasurementOptions, "DistanceEnabled",
                false, DataSourceUpdateMode.OnPropertyChanged);

            // Elevation binding
            this.mElevationCombo.DisplayMember = "Name";
            this.mElevationCombo.ValueMember = "Self";
            this.mElevationCombo.DataSource = this.mMeasurementOptions.ElevationSource;
            this.mElevationCombo.DataBindings.Add("SelectedValue", this.mMeasurementOptions, "Elevation",
                false, DataSourceUpdateMode.OnPropertyChanged);
            this.mElevationCombo.DataBindings.Add("Enabled", this.mMeasurementOptions, "ElevationEnabled",
                false, DataSourceUpdateMode.OnPropertyChanged);
            this.mElevationLabel.DataBindings.Add("Enabled", this.mMeasurementOptions, "ElevationEnabled",
                false, DataSourceUpdateMode.OnPropertyChanged);

            // Temperature combo binding
            this.mTempCombo.DisplayMember = "Name";
            this.mTempCombo.ValueMember = "Self";
            this.mTempCombo.DataSource = this.mMeasurementOptions.TemperatureSource;
            this.mTempCombo.DataBindings.Add("SelectedValue", this.mMeasurementOptions, "Temperature",
                false, DataSourceUpdateMode.OnPropertyChanged);
            this.mTempCombo.DataBindings.Add("Enabled", this.mMeasurementOptions, "TemperatureEnabled",
                false, DataSourceUpdateMode.OnPropertyChanged);
            this.mTempLabel.DataBindings.Add("Enabled", this.mMeasurementOptions, "TemperatureEnabled",
                false, DataSourceUpdateMode.OnPropertyChanged);

            // Pressure combo binding
            this.mPresCombo.DisplayMember = "Name";
            this.mPresCombo.ValueMember = "Self";
            this.mPresCombo.DataSource = this.mMeasurementOptions.PressureSource;
            this.mPresCombo.DataBindings.Add("SelectedValue", this.mMeasurementOptions, "Pressure",
                false, DataSourceUpdateMode.OnPropertyChanged);
            this.mPresCombo.DataBindings.Add("Enabled", this.mMeasurementOptions, "PressureEnabled",
                false, DataSourceUpdateMode.OnPropertyChanged);
            this.mPresLabel.DataBindings.Add("Enabled", this.mMeasurementOptions, "PressureEnabled",
                false, DataSourceUpdateMode.OnPropertyChanged);

            // Mono's bindings don't follow the model: each is read again when the model changes.
            this.mMeasurementOptions.PropertyChanged += delegate {
                // Only controls inside mCustomTable are refreshed this way, plus the measurement
                // system combo below; the grade, heading and position controls carry no bindings.
                foreach (Control vControl in this.mCustomTable.Controls) {
                    foreach (Binding vBinding in vControl.DataBindings) { vBinding.ReadValue(); }
                }
                // Index 0 is the SelectedValue binding, the only one added to this combo.
                this.mMeasurementSystemCombo.DataBindings[0].ReadValue();
            };

            // Combo boxes' minimum sizes
            Module1.ResizeComboBox(this.mMeasurementSystemCombo, AutoSizeMode.GrowOnly);
            Module1.ResizeComboBox(this.mAreaCombo, AutoSizeMode.GrowOnly);
            Module1.ResizeComboBox(this.mDepthCombo, AutoSizeMode.GrowOnly);
            Module1.ResizeComboBox(this.mDistanceCombo, AutoSizeMode.GrowOnly);
            Module1.ResizeComboBox(this.mElevationCombo, AutoSizeMode.GrowOnly);
            Module1.ResizeComboBox(this.mTempCombo, AutoSizeMode.GrowOnly);
            Module1.ResizeComboBox(this.mPresCombo, AutoSizeMode.GrowOnly);
        }

        /// <summary>
        /// A magnetic variation that doesn't parse keeps the dialog open. The unit combos are bound
        /// to mMeasurementOptions and apply as they change; the grid goes to the data bindings.
        /// </summary>
        public override void UpdateAppOptions(ApplicationOptions_t aOptions, CancelEventArgs e) {
            // Checking first means that a bad variation cancels the close before either the grid
            // or the units are written.
            if (!ValidateUserMagneticVariation()) {
                e.Cancel = true;
                return;
            }
            if (mGridCombo.SelectedItem != null) {
                // The combo text is mapped back to its integer and cast to geo.Grids_t.
                NativeInterop.Singleton_t<DataBindingConverter_t>.Instance.Grid = (geo.Grids_t)mGridTypes[mGridCombo.SelectedItem.ToString()];
            }
            mMeasurementOptions.Save(aOptions);
        }

        private void HandleHeadingBoxValidating(object sender, CancelEventArgs e) {
            // A failed check keeps focus in the box.
            e.Cancel = !ValidateUserMagneticVariation();
        }

        private void HandleHeadingBoxValidated(object sender, EventArgs e) {
            // Normalizes the text, for example W12.50 becomes W12.5 after parsing to -12.5.
            mHeadingBox.Text = MagneticVariationString(mMagneticVariation);
        }

        private void HandleHeadingBoxLeave(object sender, EventArgs e) {
            // The validator already warns on range or parse failures, but an empty box or a lone
            // letter fails silently, so those two cases get a warning here.
            if (!ValidateUserMagneticVariation())
            {
                if(String.IsNullOrEmpty(mHeadingBox.Text)) {
                    InvalidFormatWarning();
                } else if(mHeadingBox.Text.Length==1) {
                    InvalidInputWarning();
                }
            }
        }

        private void HandleHeadingBoxKeyPress(object sender, KeyPressEventArgs e) {
            // Every key starts out rejected, and only the allowed cases below let it through.
            e.Handled = true;
            if (!String.IsNullOrEmpty(((TextBox)sender).Text)) {
                // With text present, a caret at position 0 without a selection rejects every key,
                // so nothing can be typed before the letter. After the letter, digits and control
                // keys pass, and a '.' passes only from position 2 onward when no dot exists yet.
                // For example, on E7 with the caret at 2, '.' gives E7., but with the caret at 1
                // it is refused.
                if ((((TextBox)sender).SelectionStart != 0) || ((((TextBox)sender).SelectionStart == 0) && (((TextBox)sender).SelectionLength > 0))) {
                    // At position zero with a selection, only control keys are allowed and only when
                    // an E or W is already present, so replacing the letter must be done by deleting first.
                    if ((((TextBox)sender).SelectionStart != 0) || (((TextBox)sender).Text.Contains("E")) || (((TextBox)sender).Text.Contains("W"))) {
                        if ( ((e.KeyChar == '.') && (((TextBox)sender).SelectionStart >= 2) && (!((TextBox)sender).Text.Contains("."))) ||
                            Char.IsControl(e.KeyChar)  || (Char.IsDigit(e.KeyChar) && (((TextBox)sender).SelectionStart != 0))) {
                                e.Handled = false;
                        }
                    }
                }
            }
            else {
                // An empty box accepts only a direction letter in either case (the box upper-cases
                // it) or a control key such as Backspace.
                if ((e.KeyChar == 'E') || (e.KeyChar == 'e') || (e.KeyChar == 'W') || (e.KeyChar == 'w') 
                    || Char.IsControl(e.KeyChar)) {
                    e.Handled = false;
                }
            }

            // A rejected key on an empty box means the letter is missing; otherwise the character
            // itself is wrong.
            if (e.Handled) {
                if (String.IsNullOrEmpty(((TextBox)sender).Text)) {
                    InvalidFormatWarning();
                } else {
                    InvalidInputWarning();
                }
            } else {
                // An accepted key clears any warning still showing.
                mToolTip.Hide(((TextBox)sender));
            }
        }

        private void HandleHeadingBoxKeyUp(object sender, KeyEventArgs e) {
            // Re-validating on each key release keeps mMagneticVariation in step with the text and
            // shows range or parse warnings while typing.
            ValidateUserMagneticVariation();
        }

        unsafe private void HandleDatumSelectedIndexChanged(object sender, EventArgs e) {
            string theSelectedType = mDatumCombo.SelectedItem.ToString();
            int theType = mDatumTypes[theSelectedType];
            geo.Settings_t* theSettings = geo.Global.Settings();
            // The properties button shows only when the selected datum is the one currently in the
            // settings.
            mDatumProperties.Visible = (theType == theSettings->Position.Datum.Type);
        }

        /// <summary>
        /// Only the user-entered heading choice (index 3) takes a typed magnetic variation; the box
        /// is editable only then.
        /// </summary>
        private void HandleHeadingSelectedIndexChanged(object sender, EventArgs e) {
            // Index 3 is the user-entered magnetic north choice.
            mHeadingBox.Enabled = (mHeadingCombo.SelectedIndex == 3);
            if (!mHeadingBox.Enabled) {
                // Hides any warning left over from editing the now disabled box.
                mToolTip.Hide(mHeadingBox);
            }
        }

        // The warnings appear as a tooltip under the heading box until the next accepted key.
        private void InvalidFormatWarning() {
            ShowHeadingWarning("Enter E or W, then the variation in degrees, for example E7.5.");
        }

        private void InvalidInputWarning() {
            ShowHeadingWarning("Only digits and one decimal point may follow the direction letter.");
        }

        private void OutOfRangeWarning() {
            ShowHeadingWarning("The variation must lie between 0 and 180 degrees.");
        }

        private void ShowHeadingWarning(string aText) {
            // The tooltip sits just below the box, and its 3000 ms duration also hides it after
            // three seconds.
            mToolTip.Show(aText, mHeadingBox, 0, mHeadingBox.Height, 3000);
        }

        /// <summary>
        /// The sign becomes a letter and the number is shown with one decimal: -12.5 gives W12.5,
        /// and 0.0 gives E0.0.
        /// </summary>
        private string MagneticVariationString(double aMagVar) {
            string theDirection;
            if (aMagVar >= 0.0) {
                theDirection = "E";
            } else {
                aMagVar = aMagVar * -1.0;
                theDirection = "W";
            }
            return theDirection+aMagVar.ToString("0.0");
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private bool ValidateUserMagneticVariation() {
            // For any other heading choice the text is not checked at all, and the method
            // succeeds.
            if (mHeadingCombo.SelectedIndex == 3) {
                // An empty box or a lone letter fails without any warning here.
                if (!String.IsNullOrEmpty(mHeadingBox.Text) && (mHeadingBox.Text.Length != 1)) {
                    double theMagVar;
                    // Substring(1) skips the letter and the rest is parsed with the current
                    // culture; W12.5 parses to 12.5.
                    if (Double.TryParse(mHeadingBox.Text.Substring(1), out theMagVar)) {
                        // The range 0 to 180 is inclusive at both ends.
                        if ((0.0 <= theMagVar) && (theMagVar <= 180.0)) {
                            // Only a leading W makes the value negative; any other first character
                            // counts as east.
                            if ( mHeadingBox.Text.Substring(0, 1).Equals("W") ) { theMagVar = theMagVar * -1.0; }
                            // Updated only on success, so after a failure the field keeps the last
                            // good value.
                            mMagneticVariation = theMagVar;
                        } else {
                            OutOfRangeWarning();
                            return false;
                        }
                    } else {
                        InvalidInputWarning();
                        return false;
                    }
                } else {
                    return false;
                }
            }

            // A passing check removes any warning still showing.
            mToolTip.Hide(mHeadingBox);
            return true;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0) {
            if (A_0) {
                // The finally block makes sure base disposal still runs if disposing the
                // components throws.
                try { DisposeComponents(); } finally { base.Dispose(true); }
            } else { base.Dispose(false); }
        }

        private System.ComponentModel.Container components;
        private System.Windows.Forms.ComboBox mHeadingCombo;
        private System.Windows.Forms.TextBox mHeadingBox;
        /// <summary>
        /// Signed degrees, east positive and west negative; only ValidateUserMagneticVariation
        /// writes it.
        /// </summary>
        private double mMagneticVariation;
        private System.Windows.Forms.ComboBox mMeasurementSystemCombo;
        private System.Windows.Forms.TableLayoutPanel mCustomTable;
        private System.Windows.Forms.Label mAreaLabel;
        private System.Windows.Forms.ComboBox mAreaCombo;
        private System.Windows.Forms.Label mDistanceLabel;
        private System.Windows.Forms.ComboBox mDistanceCombo;
        private System.Windows.Forms.Label mElevationLabel;
        private System.Windows.Forms.ComboBox mElevationCombo;
        private System.Windows.Forms.Label mDepthLabel;
        private System.Windows.Forms.ComboBox mDepthCombo;
        private System.Windows.Forms.Label mPresLabel;
        private System.Windows.Forms.ComboBox mPresCombo;
        private System.Windows.Forms.Label mTempLabel;
        private System.Windows.Forms.ComboBox mTempCombo;
        private System.Windows.Forms.ComboBox mGridCombo;
        private System.Windows.Forms.Button mGridProperties;
        private System.Windows.Forms.ComboBox mDatumCombo;
        private System.Windows.Forms.Button mDatumProperties;
        private System.Windows.Forms.GroupBox mGradeGroup;
        private System.Windows.Forms.ComboBox mGradeCombo;
        private ToolTip mToolTip;
    }

}
