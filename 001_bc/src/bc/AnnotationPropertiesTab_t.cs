/*
 * Adds a notes box to the shared waypoint properties tab. It builds its controls, fills the
 * display-mode list with three modes, and passes its controls to the base class through the
 * overridden properties. ShowProperties lets the base set the waypoint and bind the shared fields,
 * then binds the notes box to the waypoint's Description. HideProperties undoes both. The base
 * call has to come first on show, because it sets the Waypoint that the notes binding reads.
 */
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using NativeInterop;

namespace bc
{
   /// <summary>
   /// Deals with the properties of a selected waypoint, including its notes.
   /// </summary>
   internal class AnnotationPropertiesTab_t : WaypointPropertiesTabBase_t
   {
      public AnnotationPropertiesTab_t()
      {
         // If building the controls fails, the half-built control is disposed and the exception is
         // rethrown.
         try
         {
            InitializeComponent();

            Initialize();
         }
         catch
         {
            base.Dispose(true);
            throw;
         }
      }

      /// <summary>The display modes an annotation offers.</summary>
      private void Initialize()
      {
         // The drop-down lists the modes in the order they are added. The base class selects an
         // entry by setting SelectedItem to the waypoint's display-mode tag.
         mDisplayMode.Items.Add(DisplayModeTag_t.DisplayMode(gdb.DisplayMode_t.SymbolAndName));
         mDisplayMode.Items.Add(DisplayModeTag_t.DisplayMode(gdb.DisplayMode_t.SymbolOnly));
         mDisplayMode.Items.Add(DisplayModeTag_t.DisplayMode(gdb.DisplayMode_t.SymbolAndDescription));
      }

      public override void ShowProperties(WaypointTag_t aWptTag)
      {
         base.ShowProperties(aWptTag);

         // With OnPropertyChanged, Description is written back on each change of the box's text,
         // so the notes update as the user types.
         mNotes.DataBindings.Add("Text", mWaypoint, "Description", false,
               DataSourceUpdateMode.OnPropertyChanged);
      }

      public override void HideProperties()
      {
         base.HideProperties();
         // The binding has to be cleared here because ShowProperties adds a new Text binding on
         // each show, and WinForms rejects a second binding to the same property.
         mNotes.DataBindings.Clear();
      }

      private void InitializeComponent()
      {
         components = new System.ComponentModel.Container();
         ComponentResourceManager resources = new ComponentResourceManager(typeof(AnnotationPropertiesTab_t));
         this.mNameText = new NativeInterop.PropertiesTextBox_t();
         this.mDisplayMode = new System.Windows.Forms.ComboBox();
         this.mSymbol = new bc.WaypointSymbolCombo_t();
         this.mPosition = new NativeInterop.PropertiesTextBox_t();
         this.mPositionPreviewLabel = new System.Windows.Forms.Label();
         this.mDate = new System.Windows.Forms.Label();
         this.mNotes = new System.Windows.Forms.TextBox();
         this.mDateCreated = new System.Windows.Forms.Label();
         this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
         this.mOuterLayout = new System.Windows.Forms.FlowLayoutPanel();
         TableLayoutPanel theNamePanel;
         TableLayoutPanel theDisplayPanel;
         TableLayoutPanel thePositionPanel;
         TableLayoutPanel theDatePanel;
         TableLayoutPanel theNotesLayoutPanel;
         TableLayoutPanel theDateCreatedPanel;
         Label thePositionLabel;
         Label theNotesLabel;
         Label theDateCreatedLabel;
         Label theDateLabel;
         Label theSymbolLabel;
         Label theNameLabel;

         theNameLabel = new Label();
         theSymbolLabel = new Label();
         theNotesLabel = new Label();
         theDateCreatedLabel = new Label();
         theDateLabel = new Label();
         thePositionLabel = new Label();
         theNamePanel = new TableLayoutPanel();
         theDisplayPanel = new TableLayoutPanel();
         theDateCreatedPanel = new TableLayoutPanel();
         theNotesLayoutPanel = new TableLayoutPanel();
         theDatePanel = new TableLayoutPanel();
         thePositionPanel = new TableLayoutPanel();
         theNamePanel.SuspendLayout();
         theDisplayPanel.SuspendLayout();
         thePositionPanel.SuspendLayout();
         theDatePanel.SuspendLayout();
         theNotesLayoutPanel.SuspendLayout();
         theDateCreatedPanel.SuspendLayout();
         this.mOuterLayout.SuspendLayout();
         SuspendLayout();
         // 
         // theNameLabel
         // 
         resources.ApplyResources(theNameLabel, "theNameLabel");
         theNameLabel.Name = "theNameLabel";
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
         // theDateLabel
         // 
         resources.ApplyResources(theDateLabel, "theDateLabel");
         theDateLabel.Name = "theDateLabel";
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
         this.mPositionPreviewLabel.ForeColor = SystemColors.ControlDarkDark;
         this.mPositionPreviewLabel.Name = "mPositionPreviewLabel";
         // 
         // theDatePanel
         // 
         resources.ApplyResources(theDatePanel, "theDatePanel");
         theDatePanel.Controls.Add(theDateLabel, 0, 0);
         theDatePanel.Controls.Add(this.mDate, 1, 0);
         theDatePanel.Name = "theDatePanel";
         // 
         // mDate
         // 
         resources.ApplyResources(this.mDate, "mDate");
         this.mDate.Name = "mDate";
         // 
         // theNotesLabel
         // 
         resources.ApplyResources(theNotesLabel, "theNotesLabel");
         theNotesLabel.Name = "theNotesLabel";
         // 
         // theNotesLayoutPanel
         // 
         resources.ApplyResources(theNotesLayoutPanel, "theNotesLayoutPanel");
         theNotesLayoutPanel.Controls.Add(theNotesLabel, 0, 0);
         theNotesLayoutPanel.Controls.Add(this.mNotes, 1, 0);
         theNotesLayoutPanel.Name = "theNotesLayoutPanel";
         // 
         // mNotes
         // 
         resources.ApplyResources(this.mNotes, "mNotes");
         this.mNotes.Name = "mNotes";
         // 
         // theDateCreatedPanel
         // 
         resources.ApplyResources(theDateCreatedPanel, "theDateCreatedPanel");
         theDateCreatedPanel.Controls.Add(theDateCreatedLabel, 0, 0);
         theDateCreatedPanel.Controls.Add(this.mDateCreated, 1, 0);
         theDateCreatedPanel.Name = "theDateCreatedPanel";
         // 
         // theDateCreatedLabel
         // 
         resources.ApplyResources(theDateCreatedLabel, "theDateCreatedLabel");
         theDateCreatedLabel.Name = "theDateCreatedLabel";
         // 
         // mDateCreated
         // 
         resources.ApplyResources(this.mDateCreated, "mDateCreated");
         this.mDateCreated.Name = "mDateCreated";
         // 
         // mOuterLayout
         // 
         this.mOuterLayout.Controls.Add(theNamePanel);
         this.mOuterLayout.Controls.Add(theDisplayPanel);
         this.mOuterLayout.Controls.Add(thePositionPanel);
         this.mOuterLayout.Controls.Add(theDatePanel);
         this.mOuterLayout.Controls.Add(theNotesLayoutPanel);
         this.mOuterLayout.Controls.Add(theDateCreatedPanel);
         resources.ApplyResources(this.mOuterLayout, "mOuterLayout");
         this.mOuterLayout.Name = "mOuterLayout";
         // 
         // $this
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.mOuterLayout);
         this.Name = "AnnotationPropertiesTab_t";
         theNamePanel.ResumeLayout(false);
         theNamePanel.PerformLayout();
         theDisplayPanel.ResumeLayout(false);
         thePositionPanel.ResumeLayout(false);
         thePositionPanel.PerformLayout();
         theDatePanel.ResumeLayout(false);
         theNotesLayoutPanel.ResumeLayout(false);
         theNotesLayoutPanel.PerformLayout();
         theDateCreatedPanel.ResumeLayout(false);
         this.mOuterLayout.ResumeLayout(false);
         this.mOuterLayout.PerformLayout();
         ResumeLayout(false);
      }

      private System.ComponentModel.IContainer components;

      /// <summary>
      /// These overrides give the base class the controls created in InitializeComponent, so they
      /// return null until that method has run.
      /// </summary>
      protected override ComboBox DisplayMode
      {
         get
         {
            return mDisplayMode;
         }
      }

      private System.Windows.Forms.ComboBox mDisplayMode;

      // Waypoint
      protected override WaypointTag_t Waypoint
      {
         // The base class sets this in ShowProperties and resets it to null in HideProperties. The
         // notes binding reads it just after it is set.
         get
         {
            return mWaypoint;
         }

         set
         {
            mWaypoint = value;
         }
      }

      private WaypointTag_t mWaypoint;

      protected override WaypointSymbolCombo_t Symbol
      {
         get
         {
            return mSymbol;
         }
      }

      private bc.WaypointSymbolCombo_t mSymbol;

      protected override TextBox NameText
      {
         get
         {
            return this.mNameText;
         }
      }

      private NativeInterop.PropertiesTextBox_t mNameText;

      protected override IContainer Components
      {
         get
         {
            return this.components;
         }
      }

      protected override TextBox Position
      {
         get
         {
            return this.mPosition;
         }
      }

      private NativeInterop.PropertiesTextBox_t mPosition;

      protected override Label PositionPreview
      {
         get
         {
            return this.mPositionPreviewLabel;
         }
      }

      private Label mPositionPreviewLabel;

      protected override ToolTip ToolTip
      {
         get
         {
            return this.mToolTip;
         }
      }

      private ToolTip mToolTip;

      protected override FlowLayoutPanel OuterLayout
      {
         get
         {
            return this.mOuterLayout;
         }
      }

      private FlowLayoutPanel mOuterLayout;

      protected override Label DateModified
      {
         get
         {
            return this.mDate;
         }
      }

      private Label mDate;

      protected override Label DateCreated
      {
         get
         {
            return this.mDateCreated;
         }
      }

      private Label mDateCreated;

      /// <summary>
      /// Only this tab has a notes box, so this class binds and clears it rather than the base
      /// class.
      /// </summary>
      private TextBox mNotes;
   }
}
