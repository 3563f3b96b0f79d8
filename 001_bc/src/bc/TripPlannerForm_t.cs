/*
 * A dialog that collects an optional arrival time and an optional departure, where the departure
 * is either a date and time or a layover length after arrival. Its checkboxes and labels enable or
 * disable the picker groups. The OK handler turns the picker values into native time values and
 * stores them in the optional fields that the public properties wrap. Dispose releases the
 * container, the base form and each optional field in turn.
 */
namespace bc {
  using System;
  using System.ComponentModel;

  using System.Drawing;
  using System.Windows.Forms;
  using NativeInterop;

 
  partial class TripPlannerForm_t 
    :
    BaseAppForm_t
  {
    public event EventHandler ViaNameChanged;

    /* Specifies where and if to insert the via in the route.
     */
    public enum ViaPointPosition_t
    {
      eFront,
      eMiddle,
      eBack
    }

    public string ViaName
    {
      get
      {
        return mViaName;
      }
      set
      {
        mViaName = value;
        // The event fires on every assignment, even when the new name equals the old one. The null
        // check skips raising it when nobody has subscribed.
        if (ViaNameChanged != null) {
          ViaNameChanged(this, EventArgs.Empty);
        }
      }
    }

    public bool ActivityProfileSet
    {
      get
      {
        return mActivityProfileSet;
      }
    }

    public OptionalTimeSpan LayoverSpan
    {
      get
      {
        return new OptionalTimeSpan(mLayoverSpan);
      }
    }

    public OptionalTime ArrivalTime
    {
      get
      {
        return new OptionalTime(mArrivalTime);
      }
    }

    public OptionalTime DepartureTime
    {
      get
      {
        return new OptionalTime(mDepartureTime);
      }
    }

    public OptionalInt ProfileType
    {
      get
      {
        return new OptionalInt(mSelectedProfileId);
      }
    }

    #region Designer

    /// <summary>
    /// Builds the control tree: the name box, the arrival/departure group box and the profile combo
    /// box stack inside theTopLayout, above the OK/Cancel button row. Texts, sizes and positions
    /// come from the form's resources via ApplyResources. Layout is suspended while children are
    /// added and resumed only at the end, so it is not recomputed after every Add.
    /// </summary>
    protected void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TripPlannerForm_t));
      this.mOkButton = new System.Windows.Forms.Button();
      System.Windows.Forms.TableLayoutPanel theTopLayout;
      System.Windows.Forms.TableLayoutPanel theCenterLayout;
      System.Windows.Forms.Button theCancelButton;
      System.Windows.Forms.FlowLayoutPanel theButtonLayoutPanel;
      this.mArrivalOptionLayout = new System.Windows.Forms.TableLayoutPanel();
      this.mArrivalTimePicker = new System.Windows.Forms.DateTimePicker();
      this.mArrivalDatePicker = new System.Windows.Forms.DateTimePicker();
      this.mArrivalOptionCheckBox = new System.Windows.Forms.CheckBox();
      this.mDepartureOptionCheckBox = new System.Windows.Forms.CheckBox();
      this.mDepartureOptionLabel = new System.Windows.Forms.Label();
      this.mArrivalOptionLabel = new System.Windows.Forms.Label();
      this.mDepartureOptionLayout = new System.Windows.Forms.TableLayoutPanel();
      this.mLayoverTimePicker = new System.Windows.Forms.DateTimePicker();
      this.mLayoverTimeLabel = new System.Windows.Forms.Label();
      this.mDepartureTimePicker = new System.Windows.Forms.DateTimePicker();
      this.mDepartureDatePicker = new System.Windows.Forms.DateTimePicker();
      this.mDepartureTimeRadioButton = new System.Windows.Forms.RadioButton();
      this.mLayoverTimeRadioButton = new System.Windows.Forms.RadioButton();
      this.mActivityProfileComboBox = new IconComboBox_t();
      System.Windows.Forms.TableLayoutPanel theInnerLayout;
      this.mName = new NativeInterop.ResizableTextBox_t();
      this.mCenterGroupBox = new System.Windows.Forms.GroupBox();
      System.Windows.Forms.TableLayoutPanel theLayoverTimeLayout;
      System.Windows.Forms.TableLayoutPanel theMainLayout;
      theCancelButton = new System.Windows.Forms.Button();
      theButtonLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      theInnerLayout = new System.Windows.Forms.TableLayoutPanel();
      theLayoverTimeLayout = new System.Windows.Forms.TableLayoutPanel();
      theMainLayout = new System.Windows.Forms.TableLayoutPanel();
      theTopLayout = new System.Windows.Forms.TableLayoutPanel();
      theButtonLayoutPanel.SuspendLayout();
      theInnerLayout.SuspendLayout();
      this.mArrivalOptionLayout.SuspendLayout();
      this.mDepartureOptionLayout.SuspendLayout();
      theLayoverTimeLayout.SuspendLayout();
      theMainLayout.SuspendLayout();
      theTopLayout.SuspendLayout();
      this.mCenterGroupBox.SuspendLayout();
      this.SuspendLayout();
      // 
      // theCancelButton
      // 
      theCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(theCancelButton, "theCancelButton");
      theCancelButton.Name = "theCancelButton";
      theCancelButton.UseVisualStyleBackColor = true;
      // 
      // theButtonLayoutPanel
      // 
      resources.ApplyResources(theButtonLayoutPanel, "theButtonLayoutPanel");
      theButtonLayoutPanel.Controls.Add(this.mOkButton);
      theButtonLayoutPanel.Controls.Add(theCancelButton);
      theButtonLayoutPanel.Name = "theButtonLayoutPanel";
      // 
      // mOkButton
      // 
      this.mOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      resources.ApplyResources(this.mOkButton, "mOkButton");
      this.mOkButton.Name = "mOkButton";
      this.mOkButton.UseVisualStyleBackColor = true;
      this.mOkButton.Click += new System.EventHandler(this.HandleOkButtonClicked);
      // 
      // theInnerLayout
      // 
      resources.ApplyResources(theInnerLayout, "theInnerLayout");
      theInnerLayout.Controls.Add(this.mArrivalOptionLayout, 1, 1);
      theInnerLayout.Controls.Add(this.mArrivalOptionCheckBox, 0, 0);
      theInnerLayout.Controls.Add(this.mDepartureOptionCheckBox, 0, 2);
      theInnerLayout.Controls.Add(this.mDepartureOptionLabel, 1, 2);
      theInnerLayout.Controls.Add(this.mArrivalOptionLabel, 1, 0);
      theInnerLayout.Controls.Add(this.mDepartureOptionLayout, 1, 3);
      theInnerLayout.Name = "theInnerLayout";
      // 
      // mArrivalOptionLayout
      // 
      resources.ApplyResources(this.mArrivalOptionLayout, "mArrivalOptionLayout");
      this.mArrivalOptionLayout.Controls.Add(this.mArrivalTimePicker, 1, 0);
      this.mArrivalOptionLayout.Controls.Add(this.mArrivalDatePicker, 0, 0);
      this.mArrivalOptionLayout.Name = "mArrivalOptionLayout";
      // 
      // mArrivalTimePicker
      // 
      resources.ApplyResources(this.mArrivalTimePicker, "mArrivalTimePicker");
      this.mArrivalTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
      this.mArrivalTimePicker.Name = "mArrivalTimePicker";
      this.mArrivalTimePicker.ShowUpDown = true;
      // 
      // mArrivalDatePicker
      // 
      resources.ApplyResources(this.mArrivalDatePicker, "mArrivalDatePicker");
      this.mArrivalDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.mArrivalDatePicker.Name = "mArrivalDatePicker";
      // 
      // mArrivalOptionCheckBox
      // 
      resources.ApplyResources(this.mArrivalOptionCheckBox, "mArrivalOptionCheckBox");
      this.mArrivalOptionCheckBox.Name = "mArrivalOptionCheckBox";
      this.mArrivalOptionCheckBox.UseVisualStyleBackColor = true;
      this.mArrivalOptionCheckBox.CheckedChanged += new System.EventHandler(this.HandleArrivalOptionCheckedChanged);
      // 
      // mDepartureOptionCheckBox
      // 
      resources.ApplyResources(this.mDepartureOptionCheckBox, "mDepartureOptionCheckBox");
      this.mDepartureOptionCheckBox.Name = "mDepartureOptionCheckBox";
      this.mDepartureOptionCheckBox.UseVisualStyleBackColor = true;
      this.mDepartureOptionCheckBox.CheckedChanged += new System.EventHandler(this.HandleDepartureOptionCheckedChanged);
      // 
      // mDepartureOptionLabel
      // 
      resources.ApplyResources(this.mDepartureOptionLabel, "mDepartureOptionLabel");
      this.mDepartureOptionLabel.Name = "mDepartureOptionLabel";
      this.mDepartureOptionLabel.Click += new System.EventHandler(this.HandleDepartureOptionLabelClick);
      // 
      // mArrivalOptionLabel
      // 
      resources.ApplyResources(this.mArrivalOptionLabel, "mArrivalOptionLabel");
      this.mArrivalOptionLabel.Name = "mArrivalOptionLabel";
      this.mArrivalOptionLabel.Click += new System.EventHandler(this.HandleArrivalOptionLabelClick);
      // 
      // mDepartureOptionLayout
      // 
      resources.ApplyResources(this.mDepartureOptionLayout, "mDepartureOptionLayout");
      this.mDepartureOptionLayout.Controls.Add(theLayoverTimeLayout, 1, 1);
      this.mDepartureOptionLayout.Controls.Add(this.mDepartureTimePicker, 2, 0);
      this.mDepartureOptionLayout.Controls.Add(this.mDepartureDatePicker, 1, 0);
      this.mDepartureOptionLayout.Controls.Add(this.mDepartureTimeRadioButton, 0, 0);
      this.mDepartureOptionLayout.Controls.Add(this.mLayoverTimeRadioButton, 0, 1);
      this.mDepartureOptionLayout.Name = "mDepartureOptionLayout";
      // 
      // theLayoverTimeLayout
      // 
      resources.ApplyResources(theLayoverTimeLayout, "theLayoverTimeLayout");
      this.mDepartureOptionLayout.SetColumnSpan(theLayoverTimeLayout, 2);
      theLayoverTimeLayout.Controls.Add(this.mLayoverTimePicker, 1, 0);
      theLayoverTimeLayout.Controls.Add(this.mLayoverTimeLabel, 0, 0);
      theLayoverTimeLayout.Name = "theLayoverTimeLayout";
      // 
      // mLayoverTimePicker
      // 
      resources.ApplyResources(this.mLayoverTimePicker, "mLayoverTimePicker");
      this.mLayoverTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.mLayoverTimePicker.MaxDate = new System.DateTime(2038, 1, 1, 0, 0, 0, 0);
      this.mLayoverTimePicker.MinDate = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
      this.mLayoverTimePicker.Name = "mLayoverTimePicker";
      this.mLayoverTimePicker.ShowUpDown = true;
      this.mLayoverTimePicker.Value = new System.DateTime(2012, 2, 17, 0, 0, 0, 0);
      // 
      // mLayoverTimeLabel
      // 
      resources.ApplyResources(this.mLayoverTimeLabel, "mLayoverTimeLabel");
      this.mLayoverTimeLabel.Name = "mLayoverTimeLabel";
      this.mLayoverTimeLabel.Click += new System.EventHandler(this.HandleLayoverTimeLabelClick);
      // 
      // mDepartureTimePicker
      // 
      resources.ApplyResources(this.mDepartureTimePicker, "mDepartureTimePicker");
      this.mDepartureTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
      this.mDepartureTimePicker.Name = "mDepartureTimePicker";
      this.mDepartureTimePicker.ShowUpDown = true;
      // 
      // mDepartureDatePicker
      // 
      resources.ApplyResources(this.mDepartureDatePicker, "mDepartureDatePicker");
      this.mDepartureDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.mDepartureDatePicker.Name = "mDepartureDatePicker";
      // 
      // mDepartureTimeRadioButton
      // 
      resources.ApplyResources(this.mDepartureTimeRadioButton, "mDepartureTimeRadioButton");
      this.mDepartureTimeRadioButton.Checked = true;
      this.mDepartureTimeRadioButton.Name = "mDepartureTimeRadioButton";
      this.mDepartureTimeRadioButton.TabStop = true;
      this.mDepartureTimeRadioButton.UseVisualStyleBackColor = true;
      // 
      // mLayoverTimeRadioButton
      // 
      resources.ApplyResources(this.mLayoverTimeRadioButton, "mLayoverTimeRadioButton");
      this.mLayoverTimeRadioButton.Name = "mLayoverTimeRadioButton";
      this.mLayoverTimeRadioButton.UseVisualStyleBackColor = true;
      // 
      // theMainLayout
      // 
      resources.ApplyResources(theMainLayout, "theMainLayout");
      theMainLayout.Controls.Add(theTopLayout, 0, 0);
      theMainLayout.Controls.Add(theButtonLayoutPanel, 0, 1);
      theMainLayout.Name = "theMainLayout";
      // 
      // theTopLayout
      // 
      resources.ApplyResources(theTopLayout, "theTopLayout");
      theTopLayout.Controls.Add(this.mActivityProfileComboBox, 0, 2);
      theTopLayout.Controls.Add(this.mName, 0, 0);
      theTopLayout.Controls.Add(this.mCenterGroupBox, 0, 1);
      theTopLayout.Name = "theTopLayout";
      // 
      // mActivityProfileComboBox
      // 
      resources.ApplyResources(this.mActivityProfileComboBox, "mActivityProfileComboBox");
      this.mActivityProfileComboBox.FormattingEnabled = true;
      this.mActivityProfileComboBox.Name = "mActivityProfileComboBox";
      // 
      // mName
      // 
      resources.ApplyResources(this.mName, "mName");
      this.mName.Name = "mName";
      // 
      // mCenterGroupBox
      // 
      resources.ApplyResources(this.mCenterGroupBox, "mCenterGroupBox");
      this.mCenterGroupBox.Controls.Add(theInnerLayout);
      this.mCenterGroupBox.Name = "mCenterGroupBox";
      this.mCenterGroupBox.TabStop = false;
      // 
      // TripPlannerForm_t
      // 
      this.AcceptButton = this.mOkButton;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.CancelButton = theCancelButton;
      this.Controls.Add(theMainLayout);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "TripPlannerForm_t";
      this.ShowInTaskbar = false;
      theButtonLayoutPanel.ResumeLayout(false);
      theInnerLayout.ResumeLayout(false);
      theInnerLayout.PerformLayout();
      this.mArrivalOptionLayout.ResumeLayout(false);
      this.mDepartureOptionLayout.ResumeLayout(false);
      this.mDepartureOptionLayout.PerformLayout();
      theLayoverTimeLayout.ResumeLayout(false);
      theLayoverTimeLayout.PerformLayout();
      theMainLayout.ResumeLayout(false);
      theMainLayout.PerformLayout();
      theTopLayout.ResumeLayout(false);
      theTopLayout.PerformLayout();
      this.mCenterGroupBox.ResumeLayout(false);
      this.mCenterGroupBox.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// OK keeps the times asked for: the arrival when its option is on, and the departure as a
    /// time or as a layover after arriving, whichever is picked.
    /// </summary>
    private unsafe void HandleOkButtonClicked(object sender, EventArgs e) {
      if (mArrivalOptionCheckBox.Checked) {
        long theArrival;
        // The date comes from the date picker and the clock time from the time picker. For
        // example, a date picker on day D at 09:00 and a time picker at 14:30 give day D at 14:30.
        // ToNativeTime writes the result into the local long through a Time_t pointer, and Value
        // then reads it from there.
        Module1.ToNativeTime(mArrivalDatePicker.Value.Date + mArrivalTimePicker.Value.TimeOfDay, (App.Core.Time_t*)&theArrival);
        mArrivalTime.Value((App.Core.Time_t*)&theArrival);
      }
      if (mDepartureOptionCheckBox.Checked) {
        // The departure time and the layover exclude each other, because both radio buttons sit in
        // mDepartureOptionLayout and so at most one is checked.
        if (mDepartureTimeRadioButton.Checked) {
          long theDeparture;
          // This is the same date-plus-clock merge as for the arrival.
          Module1.ToNativeTime(mDepartureDatePicker.Value.Date + mDepartureTimePicker.Value.TimeOfDay, (App.Core.Time_t*)&theDeparture);
          mDepartureTime.Value((App.Core.Time_t*)&theDeparture);
        } else if (mLayoverTimeRadioButton.Checked) {
          // A time span is kept as its seconds.
          double theLayoverSeconds = mLayoverTimePicker.Value.TimeOfDay.TotalSeconds;
          // Only the time of day is used, so the layover stays under a day: a picker at 01:30
          // gives 5400 seconds. The double's address is passed on as a TimeSpan_t pointer.
          mLayoverSpan.Value((App.Core.TimeSpan_t*)&theLayoverSeconds);
        }
      }
    }

    private void HandleArrivalOptionCheckedChanged(object sender, EventArgs e) {
      // Disabling the panel disables both pickers, but their values are kept.
      mArrivalOptionLayout.Enabled = mArrivalOptionCheckBox.Checked;
    }

    private void HandleArrivalOptionLabelClick(object sender, EventArgs e) {
      // Toggling the checkbox fires CheckedChanged, which enables or disables the matching picker
      // panel.
      mArrivalOptionCheckBox.Checked = !mArrivalOptionCheckBox.Checked;
    }

    private void HandleDepartureOptionCheckedChanged(object sender, EventArgs e) {
      mDepartureOptionLayout.Enabled = mDepartureOptionCheckBox.Checked;
    }

    private void HandleDepartureOptionLabelClick(object sender, EventArgs e) {
      mDepartureOptionCheckBox.Checked = !mDepartureOptionCheckBox.Checked;
    }

    private void HandleDepartureTimeValueChanged(object sender, EventArgs e) {
      mDepartureTimeRadioButton.Checked = true;
    }

    private void HandleLayoverTimeLabelClick(object sender, EventArgs e) {
      // Checking this radio button unchecks the departure-time one, because they share a
      // container.
      mLayoverTimeRadioButton.Checked = true;
    }

    private void HandleLayoverTimeValueChanged(object sender, EventArgs e) {
      mLayoverTimeRadioButton.Checked = true;
    }

    #endregion

    private void DisposeOfManagedResources() {
      if (components != null) {
        components.Dispose();
      }
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool aDisposing) {
      // When disposing, the managed cleanup runs first. The return means base.Dispose(false) below
      // runs only when aDisposing is false, while the finally chain still calls base.Dispose(true)
      // and then disposes each optional field. Each Dispose sits in the finally of the one before
      // it, so an exception from one still lets the rest run.
      if (aDisposing) {
        try {
          DisposeOfManagedResources();
          return;
        }
        finally {
          try {
            base.Dispose(true);
          }
          finally {
            try {
              mRouteProfileId.Dispose();
            }
            finally {
              try {
                mLayoverSpan.Dispose();
              }
              finally {
                try {
                  mDepartureTime.Dispose();
                }
                finally {
                  try {
                    mArrivalTime.Dispose();
                  }
                  finally {
                    try {
                      mDepartureOffset.Dispose();
                    }
                    finally {
                      try {
                        mArrivalOffset.Dispose();
                      }
                      finally {
                        try {
                          mSelectedProfileId.Dispose();
                        }
                        finally {
                          mStartingProfileId.Dispose();
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
      base.Dispose(false);
    }

    System.ComponentModel.IContainer components;
    string mViaName;
    ResizableTextBox_t mName;
    System.Windows.Forms.GroupBox mCenterGroupBox;
    System.Windows.Forms.CheckBox mArrivalOptionCheckBox;
    System.Windows.Forms.Label mArrivalOptionLabel;
    System.Windows.Forms.TableLayoutPanel mArrivalOptionLayout;
    System.Windows.Forms.DateTimePicker mArrivalDatePicker;
    System.Windows.Forms.DateTimePicker mArrivalTimePicker;
    System.Windows.Forms.CheckBox mDepartureOptionCheckBox;
    System.Windows.Forms.Label mDepartureOptionLabel;
    System.Windows.Forms.TableLayoutPanel mDepartureOptionLayout;
    System.Windows.Forms.RadioButton mDepartureTimeRadioButton;
    System.Windows.Forms.DateTimePicker mDepartureDatePicker;
    System.Windows.Forms.DateTimePicker mDepartureTimePicker;
    System.Windows.Forms.RadioButton mLayoverTimeRadioButton;
    System.Windows.Forms.Label mLayoverTimeLabel;
    System.Windows.Forms.DateTimePicker mLayoverTimePicker;
    readonly OptionalInt mStartingProfileId;
    readonly OptionalInt mSelectedProfileId;
    bool mActivityProfileSet;
    bool mIsInTripPlannerMode = false;
    IconComboBox_t mActivityProfileComboBox;
    Button mOkButton;

    readonly OptionalInt mArrivalOffset;
    readonly OptionalInt mDepartureOffset;

    readonly OptionalTime mArrivalTime;
    readonly OptionalTime mDepartureTime;
    readonly OptionalTimeSpan mLayoverSpan;

    readonly OptionalInt mRouteProfileId;
    WaypointTag_t mWaypointTag;
  }
}
