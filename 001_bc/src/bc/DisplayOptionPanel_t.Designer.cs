namespace bc
{
   internal partial class DisplayOptionPanel_t
   {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if(disposing)
            {
            if(components != null)
               {
               components.Dispose();
               }
            }
         base.Dispose(disposing);
      }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(bc.DisplayOptionPanel_t));
            this.mQuality = new System.Windows.Forms.TrackBar();
            System.Windows.Forms.Label theLowQuality = new System.Windows.Forms.Label();
            System.Windows.Forms.Label theHighQuality = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox theQualityGroup = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.TableLayoutPanel theMainTable = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.GroupBox theLabelQuantityGroup = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label theFewerLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label theMoreLabel = new System.Windows.Forms.Label();
            this.mLabelQuantity = new System.Windows.Forms.TrackBar();
            System.Windows.Forms.GroupBox theIconSizeGroup = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label theSmallLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label theLargeLabel = new System.Windows.Forms.Label();
            this.mIconSize = new System.Windows.Forms.TrackBar();
            System.Windows.Forms.GroupBox theFontGroup = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label theFontLabel = new System.Windows.Forms.Label();
            this.mFontButton = new System.Windows.Forms.Button();
            this.m3DMeshElevationExaggeration = new bc.NumericTextBox_t();
            System.Windows.Forms.GroupBox the3DSettingsGroup = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.FlowLayoutPanel the3DSettingsLayout = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label the3DMeshElevationExaggerationLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label thePercentSign = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox theTrackWidthGroup = new System.Windows.Forms.GroupBox();
            this.mTrackWidth = new System.Windows.Forms.TrackBar();
            System.Windows.Forms.Label theThickLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label theThinLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox theRouteWidthGroup = new System.Windows.Forms.GroupBox();
            this.mRouteWidth = new System.Windows.Forms.TrackBar();
            System.Windows.Forms.Label theThinLabel2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label theThickLabel2 = new System.Windows.Forms.Label();
            this.mTooltipsGroup = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.TableLayoutPanel mToolTipsTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mToolTipCheckBox = new System.Windows.Forms.CheckBox();
            this.mDelayLabel = new System.Windows.Forms.Label();
            this.mDelayControl = new System.Windows.Forms.NumericUpDown();
            theQualityGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mQuality)).BeginInit();
            theLabelQuantityGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLabelQuantity)).BeginInit();
            theIconSizeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mIconSize)).BeginInit();
            theFontGroup.SuspendLayout();
            the3DSettingsGroup.SuspendLayout();
            the3DSettingsLayout.SuspendLayout();
            theMainTable.SuspendLayout();
            theTrackWidthGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTrackWidth)).BeginInit();
            theRouteWidthGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mRouteWidth)).BeginInit();
            this.mTooltipsGroup.SuspendLayout();
            mToolTipsTableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDelayControl)).BeginInit();
            this.SuspendLayout();
            // 
            // mQuality
            // 
            resources.ApplyResources(this.mQuality, "mQuality");
            this.mQuality.LargeChange = 1;
            this.mQuality.Name = "mQuality";
            this.mQuality.TickStyle = System.Windows.Forms.TickStyle.Both;
            // 
            // theLowQuality
            // 
            resources.ApplyResources(theLowQuality, "theLowQuality");
            theLowQuality.Name = "theLowQuality";
            // 
            // theHighQuality
            // 
            resources.ApplyResources(theHighQuality, "theHighQuality");
            theHighQuality.Name = "theHighQuality";
            // 
            // theQualityGroup
            // 
            resources.ApplyResources(theQualityGroup, "theQualityGroup");
            theQualityGroup.Controls.Add(theLowQuality);
            theQualityGroup.Controls.Add(theHighQuality);
            theQualityGroup.Controls.Add(this.mQuality);
            theQualityGroup.Name = "theQualityGroup";
            theQualityGroup.TabStop = false;
            // 
            // theMainTable
            // 
            resources.ApplyResources(theMainTable, "theMainTable");
            theMainTable.Controls.Add(theQualityGroup, 0, 1);
            theMainTable.Controls.Add(theLabelQuantityGroup, 0, 2);
            theMainTable.Controls.Add(theIconSizeGroup, 0, 3);
            theMainTable.Controls.Add(theFontGroup, 0, 7);
            theMainTable.Controls.Add(the3DSettingsGroup, 0, 8);
            theMainTable.Controls.Add(theTrackWidthGroup, 0, 4);
            theMainTable.Controls.Add(theRouteWidthGroup, 0, 5);
            theMainTable.Controls.Add(this.mTooltipsGroup, 0, 0);
            theMainTable.Name = "theMainTable";
            // 
            // theLabelQuantityGroup
            // 
            resources.ApplyResources(theLabelQuantityGroup, "theLabelQuantityGroup");
            theLabelQuantityGroup.Controls.Add(theFewerLabel);
            theLabelQuantityGroup.Controls.Add(theMoreLabel);
            theLabelQuantityGroup.Controls.Add(this.mLabelQuantity);
            theLabelQuantityGroup.Name = "theLabelQuantityGroup";
            theLabelQuantityGroup.TabStop = false;
            // 
            // theFewerLabel
            // 
            resources.ApplyResources(theFewerLabel, "theFewerLabel");
            theFewerLabel.Name = "theFewerLabel";
            // 
            // theMoreLabel
            // 
            resources.ApplyResources(theMoreLabel, "theMoreLabel");
            theMoreLabel.Name = "theMoreLabel";
            // 
            // mLabelQuantity
            // 
            this.mLabelQuantity.LargeChange = 1;
            resources.ApplyResources(this.mLabelQuantity, "mLabelQuantity");
            this.mLabelQuantity.Name = "mLabelQuantity";
            this.mLabelQuantity.TickStyle = System.Windows.Forms.TickStyle.Both;
            // 
            // theIconSizeGroup
            // 
            resources.ApplyResources(theIconSizeGroup, "theIconSizeGroup");
            theIconSizeGroup.Controls.Add(theSmallLabel);
            theIconSizeGroup.Controls.Add(theLargeLabel);
            theIconSizeGroup.Controls.Add(this.mIconSize);
            theIconSizeGroup.Name = "theIconSizeGroup";
            theIconSizeGroup.TabStop = false;
            // 
            // theSmallLabel
            // 
            resources.ApplyResources(theSmallLabel, "theSmallLabel");
            theSmallLabel.Name = "theSmallLabel";
            // 
            // theLargeLabel
            // 
            resources.ApplyResources(theLargeLabel, "theLargeLabel");
            theLargeLabel.Name = "theLargeLabel";
            // 
            // mIconSize
            // 
            this.mIconSize.LargeChange = 1;
            resources.ApplyResources(this.mIconSize, "mIconSize");
            this.mIconSize.Name = "mIconSize";
            this.mIconSize.TickStyle = System.Windows.Forms.TickStyle.Both;
            // 
            // theFontGroup
            // 
            resources.ApplyResources(theFontGroup, "theFontGroup");
            theFontGroup.Controls.Add(theFontLabel);
            theFontGroup.Controls.Add(this.mFontButton);
            theFontGroup.Name = "theFontGroup";
            theFontGroup.TabStop = false;
            // 
            // theFontLabel
            // 
            resources.ApplyResources(theFontLabel, "theFontLabel");
            theFontLabel.Name = "theFontLabel";
            // 
            // mFontButton
            // 
            resources.ApplyResources(this.mFontButton, "mFontButton");
            this.mFontButton.Name = "mFontButton";
            this.mFontButton.UseVisualStyleBackColor = true;
            this.mFontButton.Click += new System.EventHandler(this.HandleSelectFontClick);
            // 
            // m3DMeshElevationExaggeration
            // 
            resources.ApplyResources(this.m3DMeshElevationExaggeration, "m3DMeshElevationExaggeration");
            this.m3DMeshElevationExaggeration.Name = "m3DMeshElevationExaggeration";
            // 
            // the3DSettingsGroup
            // 
            resources.ApplyResources(the3DSettingsGroup, "the3DSettingsGroup");
            the3DSettingsGroup.Controls.Add(the3DSettingsLayout);
            the3DSettingsGroup.Name = "the3DSettingsGroup";
            the3DSettingsGroup.TabStop = false;
            // 
            // the3DSettingsLayout
            // 
            resources.ApplyResources(the3DSettingsLayout, "the3DSettingsLayout");
            the3DSettingsLayout.Controls.Add(the3DMeshElevationExaggerationLabel);
            the3DSettingsLayout.Controls.Add(this.m3DMeshElevationExaggeration);
            the3DSettingsLayout.Controls.Add(thePercentSign);
            the3DSettingsLayout.Name = "the3DSettingsLayout";
            // 
            // the3DMeshElevationExaggerationLabel
            // 
            resources.ApplyResources(the3DMeshElevationExaggerationLabel, "the3DMeshElevationExaggerationLabel");
            the3DMeshElevationExaggerationLabel.Name = "the3DMeshElevationExaggerationLabel";
            // 
            // thePercentSign
            // 
            resources.ApplyResources(thePercentSign, "thePercentSign");
            thePercentSign.Name = "thePercentSign";
            // 
            // theTrackWidthGroup
            // 
            resources.ApplyResources(theTrackWidthGroup, "theTrackWidthGroup");
            theTrackWidthGroup.Controls.Add(this.mTrackWidth);
            theTrackWidthGroup.Controls.Add(theThickLabel);
            theTrackWidthGroup.Controls.Add(theThinLabel);
            theTrackWidthGroup.Name = "theTrackWidthGroup";
            theTrackWidthGroup.TabStop = false;
            // 
            // mTrackWidth
            // 
            this.mTrackWidth.LargeChange = 1;
            resources.ApplyResources(this.mTrackWidth, "mTrackWidth");
            this.mTrackWidth.Name = "mTrackWidth";
            this.mTrackWidth.TickStyle = System.Windows.Forms.TickStyle.Both;
            // 
            // theThickLabel
            // 
            resources.ApplyResources(theThickLabel, "theThickLabel");
            theThickLabel.Name = "theThickLabel";
            // 
            // theThinLabel
            // 
            resources.ApplyResources(theThinLabel, "theThinLabel");
            theThinLabel.Name = "theThinLabel";
            // 
            // theRouteWidthGroup
            // 
            resources.ApplyResources(theRouteWidthGroup, "theRouteWidthGroup");
            theRouteWidthGroup.Controls.Add(this.mRouteWidth);
            theRouteWidthGroup.Controls.Add(theThinLabel2);
            theRouteWidthGroup.Controls.Add(theThickLabel2);
            theRouteWidthGroup.Name = "theRouteWidthGroup";
            theRouteWidthGroup.TabStop = false;
            // 
            // mRouteWidth
            // 
            this.mRouteWidth.LargeChange = 1;
            resources.ApplyResources(this.mRouteWidth, "mRouteWidth");
            this.mRouteWidth.Name = "mRouteWidth";
            this.mRouteWidth.TickStyle = System.Windows.Forms.TickStyle.Both;
            // 
            // theThinLabel2
            // 
            resources.ApplyResources(theThinLabel2, "theThinLabel2");
            theThinLabel2.Name = "theThinLabel2";
            // 
            // theThickLabel2
            // 
            resources.ApplyResources(theThickLabel2, "theThickLabel2");
            theThickLabel2.Name = "theThickLabel2";
            // 
            // mTooltipsGroup
            // 
            resources.ApplyResources(this.mTooltipsGroup, "mTooltipsGroup");
            this.mTooltipsGroup.Controls.Add(mToolTipsTableLayout);
            this.mTooltipsGroup.Name = "mTooltipsGroup";
            this.mTooltipsGroup.TabStop = false;
            // 
            // mToolTipsTableLayout
            // 
            resources.ApplyResources(mToolTipsTableLayout, "mToolTipsTableLayout");
            mToolTipsTableLayout.Controls.Add(this.mToolTipCheckBox, 0, 0);
            mToolTipsTableLayout.Controls.Add(this.mDelayLabel, 1, 1);
            mToolTipsTableLayout.Controls.Add(this.mDelayControl, 0, 1);
            mToolTipsTableLayout.Name = "mToolTipsTableLayout";
            // 
            // mToolTipCheckBox
            // 
            resources.ApplyResources(this.mToolTipCheckBox, "mToolTipCheckBox");
            mToolTipsTableLayout.SetColumnSpan(this.mToolTipCheckBox, 2);
            this.mToolTipCheckBox.Name = "mToolTipCheckBox";
            this.mToolTipCheckBox.UseVisualStyleBackColor = true;
            this.mToolTipCheckBox.CheckedChanged += new System.EventHandler(this.HandleDisplayTooltipCheckChanged);
            // 
            // mDelayLabel
            // 
            resources.ApplyResources(this.mDelayLabel, "mDelayLabel");
            this.mDelayLabel.Name = "mDelayLabel";
            // 
            // mDelayControl
            // 
            this.mDelayControl.DecimalPlaces = 1;
            this.mDelayControl.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.mDelayControl, "mDelayControl");
            this.mDelayControl.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.mDelayControl.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.mDelayControl.Name = "mDelayControl";
            this.mDelayControl.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(theMainTable);
            this.Name = "DisplayOptionPanel_t";
            theQualityGroup.ResumeLayout(false);
            theQualityGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mQuality)).EndInit();
            theLabelQuantityGroup.ResumeLayout(false);
            theLabelQuantityGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLabelQuantity)).EndInit();
            theIconSizeGroup.ResumeLayout(false);
            theIconSizeGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mIconSize)).EndInit();
            theFontGroup.ResumeLayout(false);
            theFontGroup.PerformLayout();
            the3DSettingsGroup.ResumeLayout(false);
            the3DSettingsGroup.PerformLayout();
            the3DSettingsLayout.ResumeLayout(false);
            the3DSettingsLayout.PerformLayout();
            theMainTable.ResumeLayout(false);
            theMainTable.PerformLayout();
            theTrackWidthGroup.ResumeLayout(false);
            theTrackWidthGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTrackWidth)).EndInit();
            theRouteWidthGroup.ResumeLayout(false);
            theRouteWidthGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mRouteWidth)).EndInit();
            this.mTooltipsGroup.ResumeLayout(false);
            this.mTooltipsGroup.PerformLayout();
            mToolTipsTableLayout.ResumeLayout(false);
            mToolTipsTableLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDelayControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.TrackBar mQuality;
        private System.Windows.Forms.TrackBar mLabelQuantity;
        private System.Windows.Forms.TrackBar mIconSize;
        private System.Windows.Forms.Button mFontButton;
        private System.IntPtr mHfont;
        private NumericTextBox_t m3DMeshElevationExaggeration;
        private System.Windows.Forms.ToolTip mToolTip;
        private System.Windows.Forms.TrackBar mRouteWidth;
        private System.Windows.Forms.TrackBar mTrackWidth;
        private System.Windows.Forms.GroupBox mTooltipsGroup;
        private System.Windows.Forms.CheckBox mToolTipCheckBox;
        private System.Windows.Forms.NumericUpDown mDelayControl;
        private System.Windows.Forms.Label mDelayLabel;
    }
}
