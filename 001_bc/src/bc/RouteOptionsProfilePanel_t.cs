/*
 * Route options panel for choosing between an activity profile and custom options. A group box
 * holds the activity profiles toolbar, an edit button and two radio buttons. The radio state
 * follows the route's profile id, and the edit button opens the profile settings for that id.
 * Vehicle changes reach the auto-route panel through the held native preferences, which are
 * disposed last.
 */
using bc;

namespace bc {
    using bc;
    using NativeInterop;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal partial class RouteOptionsProfilePanel_t : UserControl {
        // Fields
        private RouteTag_t mRouteTag;
        private readonly NativePointerHolder2 mPreferences;
        private bool mDisplayingTruckOrRV;
        private ActivityProfilesRouteToolBar_t mActivityProfilesToolBar;
        private RadioButton mCustomProfileRadioButton;
        private RadioButton mActivityProfilesRadioButton;
        private Button mEditProfileButton;
        private AutoRouteOptionsPanel_t mAutoRoutePanel;

        // Methods
        private void InitializeComponent() {
            TableLayoutPanel layout;
            GroupBox groupBox1;
            ComponentResourceManager manager = new ComponentResourceManager(typeof(RouteOptionsProfilePanel_t));
            this.mActivityProfilesToolBar = new ActivityProfilesRouteToolBar_t();
            this.mEditProfileButton = new Button();
            this.mCustomProfileRadioButton = new RadioButton();
            this.mActivityProfilesRadioButton = new RadioButton();
            groupBox1 = new GroupBox();
            layout = new TableLayoutPanel();
            groupBox1.SuspendLayout();
            layout.SuspendLayout();
            base.SuspendLayout();
            manager.ApplyResources(groupBox1, "theProfilesChooserGroupBox");
            groupBox1.Controls.Add(layout);
            groupBox1.Name = "theProfilesChooserGroupBox";
            groupBox1.TabStop = false;
            manager.ApplyResources(layout, "theTableLayout");
            layout.Controls.Add(this.mActivityProfilesToolBar, 1, 0);
            layout.Controls.Add(this.mEditProfileButton, 2, 0);
            layout.Controls.Add(this.mCustomProfileRadioButton, 0, 1);
            layout.Controls.Add(this.mActivityProfilesRadioButton, 0, 0);
            layout.Name = "theTableLayout";
            manager.ApplyResources(this.mActivityProfilesToolBar, "mActivityProfilesToolBar");
            this.mActivityProfilesToolBar.Name = "mActivityProfilesToolBar";
            this.mActivityProfilesToolBar.TabStop = true;
            manager.ApplyResources(this.mEditProfileButton, "mEditProfileButton");
            this.mEditProfileButton.Name = "mEditProfileButton";
            this.mEditProfileButton.UseVisualStyleBackColor = true;
            this.mEditProfileButton.Click += new EventHandler(this.HandleEditProfileButtonClick);
            manager.ApplyResources(this.mCustomProfileRadioButton, "mCustomProfileRadioButton");
            this.mCustomProfileRadioButton.Name = "mCustomProfileRadioButton";
            this.mCustomProfileRadioButton.TabStop = true;
            this.mCustomProfileRadioButton.UseVisualStyleBackColor = true;
            this.mCustomProfileRadioButton.CheckedChanged += new EventHandler(this.HandleCustomProfileRadioButtonCheckedChanged);
            manager.ApplyResources(this.mActivityProfilesRadioButton, "mActivityProfilesRadioButton");
            this.mActivityProfilesRadioButton.Name = "mActivityProfilesRadioButton";
            this.mActivityProfilesRadioButton.TabStop = true;
            this.mActivityProfilesRadioButton.UseVisualStyleBackColor = true;
            this.mActivityProfilesRadioButton.CheckedChanged += new EventHandler(this.HandleActivityProfilesRadioButtonCheckedChanged);
            manager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(groupBox1);
            this.Name = "RouteOptionsProfilePanel_t";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            layout.ResumeLayout(false);
            layout.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void HandleEditProfileButtonClick(object A_0, EventArgs A_1) {
            Module1.GetUserSettings().ShowActivityProfilesPanel(this.mRouteTag.ProfileId);
        }

        private void HandleProfileTypeChanged(object A_0, EventArgs A_1) {
            bool hasProfile = true;
            // Profile id 0 selects the custom radio button and any other id selects the activity
            // profiles one. Each is set only when it is not already checked, so no extra
            // CheckedChanged event fires.
            if (this.mRouteTag.ProfileId == 0) {
                if (this.mCustomProfileRadioButton.Checked != hasProfile) {
                    this.mCustomProfileRadioButton.Checked = hasProfile;
                }
            } else if (this.mActivityProfilesRadioButton.Checked != hasProfile) {
                this.mActivityProfilesRadioButton.Checked = hasProfile;
            }
        }

        private void RemoveCustomRouteOptionsPanel() {
            if (this.mAutoRoutePanel != null) {
                base.SuspendLayout();
                // Only hidden; the panel stays in place and is not disposed.
                this.mAutoRoutePanel.Visible = false;
                base.ResumeLayout();
            }
        }

        private unsafe void HandleSelectedVehicleChanged(object sender, EventArgs aArgs) {
            bool showingRvOrTruckMsg = Module1.IsTruckOrRVVehicle(NativePointerHolder2.op_PointerDereference(this.mPreferences));
            // Preferences are pushed whenever truck or RV is involved before or after the change.
            // For example, car to car does nothing, while car to truck, truck to car or truck to
            // truck refreshes the panel.
            if (this.mDisplayingTruckOrRV || showingRvOrTruckMsg) {
                this.mAutoRoutePanel.ChangeRoutePreferences(NativePointerHolder2.op_PointerDereference(this.mPreferences));
                this.mDisplayingTruckOrRV = showingRvOrTruckMsg;
            }
        }
        
        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    this.DisposeManagedResources();
                } finally {
                    try {
                        base.Dispose(true);
                    } finally {
                        // Innermost finally, so the preferences holder is released even if the
                        // managed cleanup or the base disposal throws.
                        this.mPreferences.Dispose();
                    }
                }
            } else {
                base.Dispose(false);
            }
        }
    }
}
