/*
 * A wizard page where the user names a birds-eye imagery overlay, picks a detail level and sees
 * the size estimate and limit status for the chosen area. The constructor subscribes to the parent
 * dialog's estimate and limit events, and dispose removes those subscriptions. SetDefaultState
 * shows either the area estimate or the file-size estimate, depending on subscription type, then
 * refills the detail list and pulls the dialog's current values. Next is enabled only when the
 * tile count is within all limits and the name check passes. Next then starts the dialog's tile
 * metadata request.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace bc
{
internal partial class BirdsEyeImageryDownloadEditPage_t : WizardPage_t
{
/// <summary>
/// Chooses which estimate is visible for the two known subscription types; any other type leaves
/// the labels' visibility as it was.
/// </summary>
public override void SetDefaultState()
{
switch(mParentDialog.SubscriptionType())
{
case GeoServiceContracts.SubscriptionType_t.eBirdsEyeImageryDivERSDotC2P:
{
mAreaSize.Visible = true;
mAreaSizeLabel.Visible = true;
mFileSizeHeaderLabel.Visible = false;
mFileSizeLabel.Visible = false;
break;
}
case GeoServiceContracts.SubscriptionType_t.eBirdsEyeImageryDigitalGlobe:
{
mAreaSize.Visible = false;
mAreaSizeLabel.Visible = false;
mFileSizeHeaderLabel.Visible = true;
mFileSizeLabel.Visible = true;
break;
}
}
AddDetailOptions();
// The handlers are called directly with the dialog's current values, because the events only fire
// on later changes, so the labels and warning are correct as soon as the page is entered.
HandleEstimateOverlaySizeChanged(mParentDialog.EstimateOverlayFileSize(),mParentDialog.EstimateOverlayAreaSize());
HandleDownloadLimitsChanged(mParentDialog.OverlayTileCountWithinLimits());
mImageryNameTextBox.Focus();
}

/// <summary>
/// Both subscription types apply the same rule; any other type leaves Next disabled.
/// </summary>
public override bool EnableNext()
{
bool enable = false;
switch (mParentDialog.SubscriptionType())
{
case GeoServiceContracts.SubscriptionType_t.eBirdsEyeImageryDigitalGlobe:
enable = ((mParentDialog.OverlayTileCountWithinLimits() == GeoServiceContracts.TileCountStatus_t.eWithinAllLimits) && HasValidName()); 
break;
case GeoServiceContracts.SubscriptionType_t.eBirdsEyeImageryDivERSDotC2P:
enable = ((mParentDialog.OverlayTileCountWithinLimits() == GeoServiceContracts.TileCountStatus_t.eWithinAllLimits) && HasValidName()); ; 
break;
}
return enable;
}

public override bool VisibleNext()
{
return true;
}

public override bool EnableBack()
{
return true;
}
public override bool EnableCancel()
{
return true;
}

public override void HandleBackClicked(object sender, EventArgs e)
{
mParentDialog.ShowPage(BirdsEyeImageryDownloadDialogPageManager_t.DialogPage_t.eProviderPage);
}

/// <summary>
/// Next shows no page itself; what follows is driven by the dialog's tile metadata request.
/// </summary>
public override void HandleNextClicked(object sender, EventArgs e)
{
mParentDialog.StartRequestTileMetadata();
}

public void HandleScaleUpdated()
{
}

public String OverlayName
{
get
{
return mImageryNameTextBox.Text;
}
}

public String DetailLevelText
{
get
{
return mDetailComboBox.Text;
}
}

/// <summary>
/// The flag is raised while the base class creates the control, so TextChanged events raised during
/// creation are not counted as user edits; finally clears it even if creation throws.
/// </summary>
protected override void OnCreateControl()
{
  try
  {
   mAutoNameUpdate = true;
   base.OnCreateControl();
  }
  finally
  {
  mAutoNameUpdate = false;
  }
}

#region Windows Form Designer generated code
#region Component Designer generated code

/// <summary>A page of aParentDialog's BirdsEye imagery wizard.</summary>
public BirdsEyeImageryDownloadEditPage_t(BirdsEyeImageryDownloadDialog_t aParentDialog)
{
// Assigned before InitializeComponent, because the TextChanged handler wired there calls into
// mParentDialog.
mParentDialog = aParentDialog;
InitializeComponent();
// These subscriptions are removed in dispose, using delegates of the same target and method.
mParentDialog.Events().EstimateOverlaySizeChanged += new EstimateOverlaySizeChanged_t(HandleEstimateOverlaySizeChanged);
mParentDialog.Events().DownloadLimitsChanged += new DownloadLimitsChanged_t(HandleDownloadLimitsChanged);
}

private void InitializeComponent()
{
this.components = new System.ComponentModel.Container();
System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BirdsEyeImageryDownloadEditPage_t));
this.mToolStrip = new NativeInterop.ClickThroughToolStrip_t();
this.mHandTool = new System.Windows.Forms.ToolStripButton();
this.mZoomTool = new System.Windows.Forms.ToolStripButton();
this.mCreateTool = new System.Windows.Forms.ToolStripButton();
this.mDrawTool = new System.Windows.Forms.ToolStripButton();
this.mShowOnMap = new System.Windows.Forms.ToolStripButton();
mDetailLevelHeader = new Label();
mDetailComboBox = new ComboBox();
mImageryNameTextBox = new TextBox();
mFileSizeLabel = new Label();
mFileSizeHeaderLabel = new Label();
mAreaSizeLabel = new Label();
mAreaSize = new Label();
mWarningLayout = new TableLayoutPanel();
mStatusLabel = new Label();
mStatusImage = new PictureBox();
mToolTip = new System.Windows.Forms.ToolTip(components);
mStatusImageList = new System.Windows.Forms.ImageList(components);
    Label theIntroLabel = new System.Windows.Forms.Label();
    mZoomLabel = new System.Windows.Forms.Label();
    TableLayoutPanel theMainLayout = new TableLayoutPanel();
    TableLayoutPanel theHeaderLayout = new TableLayoutPanel();
    GroupBox mDetailsGroup;
    mDetailsGroup = new GroupBox();
    TableLayoutPanel mDetailsGroupTableLayout;
    mDetailsGroupTableLayout = new TableLayoutPanel();
    TableLayoutPanel mInfoGrid;
    mInfoGrid = new TableLayoutPanel();

    Label theSaveAsHeaderLabel = new System.Windows.Forms.Label();
    theMainLayout.SuspendLayout();
    theHeaderLayout.SuspendLayout();
    this.mToolStrip.SuspendLayout();
    mDetailsGroup.SuspendLayout();
    mDetailsGroupTableLayout.SuspendLayout();
    mInfoGrid.SuspendLayout();
    this.mWarningLayout.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.mStatusImage)).BeginInit();
    this.SuspendLayout();
    //
    // theHeaderLayout
    //
    resources.ApplyResources(theHeaderLayout,"theHeaderLayout");
    theHeaderLayout.Controls.Add(this.mToolStrip,0,1);
    theHeaderLayout.Controls.Add(theIntroLabel,0,0);
    theHeaderLayout.Name = "theHeaderLayout";
    //
    // mToolStrip
    //
    resources.ApplyResources(this.mToolStrip,"mToolStrip");
    this.mToolStrip.BackColor = System.Drawing.SystemColors.Control;
    this.mToolStrip.CanOverflow = false;
    this.mToolStrip.GripMargin = new System.Windows.Forms.Padding(0);
    this.mToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
    this.mToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
    this.mHandTool,
    this.mZoomTool,
    this.mCreateTool,
    this.mDrawTool,
    this.mShowOnMap});
    this.mToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
    this.mToolStrip.Name = "mToolStrip";
    //
    // mHandTool
    //
    this.mHandTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.mHandTool,"mHandTool");
    this.mHandTool.Name = "mHandTool";
    this.mHandTool.Click += new System.EventHandler(this.HandleHandToolClick);
    //
    // mZoomTool
    //
    this.mZoomTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.mZoomTool,"mZoomTool");
    this.mZoomTool.Name = "mZoomTool";
    this.mZoomTool.Click += new System.EventHandler(this.HandleZoomToolClick);
    //
    // mCreateTool
    //
    this.mCreateTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.mCreateTool,"mCreateTool");
    this.mCreateTool.Name = "mCreateTool";
    this.mCreateTool.Click += new System.EventHandler(this.HandleCreateToolClick);
    //
    // mDrawTool
    //
    this.mDrawTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.mDrawTool,"mDrawTool");
    this.mDrawTool.Name = "mDrawTool";
    this.mDrawTool.Click += new System.EventHandler(this.HandleDrawToolClick);
    //
    // mShowOnMap
    //
    this.mShowOnMap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    resources.ApplyResources(this.mShowOnMap,"mShowOnMap");
    this.mShowOnMap.Name = "mShowOnMap";
    this.mShowOnMap.Click += new System.EventHandler(this.HandleShowOnMapClicked);
    //
    // theIntroLabel
    //
    resources.ApplyResources(theIntroLabel,"theIntroLabel");
    theIntroLabel.Name = "theIntroLabel";
    this.mToolTip.SetToolTip(theIntroLabel,resources.GetString("theIntroLabel.ToolTip"));
    //
    // mDetailsGroup
    //
    resources.ApplyResources(mDetailsGroup,"theImageryGroup");
    mDetailsGroup.CausesValidation = false;
    mDetailsGroup.Name = "theImageryGroup";
    mDetailsGroup.TabStop = false;
    mDetailsGroup.Controls.Add(mDetailsGroupTableLayout);
    //
    // mDetailsGroupTableLayout
    //
    resources.ApplyResources(mDetailsGroupTableLayout,"theImageryLayout");
    mDetailsGroupTableLayout.CausesValidation = false;
    mDetailsGroupTableLayout.Name = "theImageryLayout";
    mDetailsGroupTableLayout.Controls.Add(mInfoGrid,0,0);
    mDetailsGroupTableLayout.Controls.Add(mWarningLayout,0,1);
    //
    // mInfoGrid
    //
    resources.ApplyResources(mInfoGrid,"theInfoLayout");
    mInfoGrid.CausesValidation = false;
    mInfoGrid.Name = "theInfoLayout";
    mInfoGrid.Controls.Add(mZoomLabel,0,4);
    mInfoGrid.Controls.Add(mDetailLevelHeader,0,1);
    mInfoGrid.Controls.Add(mDetailComboBox,1,1);
    mInfoGrid.Controls.Add(theSaveAsHeaderLabel,0,0);
    mInfoGrid.Controls.Add(mImageryNameTextBox,1,0);
    mInfoGrid.Controls.Add(mFileSizeLabel,1,2);
    mInfoGrid.Controls.Add(mFileSizeHeaderLabel,0,2);
    mInfoGrid.Controls.Add(mAreaSizeLabel,0,3);
    mInfoGrid.Controls.Add(mAreaSize,1,3);
    //
    // mDetailLevelHeader
    //
    resources.ApplyResources(mDetailLevelHeader,"mDetailLevelHeader");
    mDetailLevelHeader.Name = "mDetailLevelHeader";
    //
    // mDetailComboBox
    //
    resources.ApplyResources(mDetailComboBox,"mDetailComboBox");
    mDetailComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    mDetailComboBox.FormattingEnabled = true;
    mDetailComboBox.Name = "mDetailComboBox";
    mDetailComboBox.SelectedIndexChanged += new System.EventHandler(this.HandleDetailLevelChanged);
    //
    // theSaveAsHeaderLabel
    //
    resources.ApplyResources(theSaveAsHeaderLabel,"theSaveAsHeaderLabel");
    theSaveAsHeaderLabel.Name = "theSaveAsHeaderLabel";
    //
    // mImageryNameTextBox
    //
    resources.ApplyResources(mImageryNameTextBox,"mImageryNameTextBox");
    mImageryNameTextBox.Name = "mImageryNameTextBox";
    mImageryNameTextBox.TextChanged += new System.EventHandler(this.HandleNameChanged);
    //
    // mFileSizeLabel
    //
    resources.ApplyResources(mFileSizeLabel,"mFileSizeLabel");
    mFileSizeLabel.Name = "mFileSizeLabel";
    //
    // mFileSizeHeaderLabel
    //
    resources.ApplyResources(mFileSizeHeaderLabel,"mFileSizeHeaderLabel");
    mFileSizeHeaderLabel.Name = "mFileSizeHeaderLabel";
    //
    // mAreaSizeLabel
    //
    resources.ApplyResources(mAreaSizeLabel,"mAreaSizeLabel");
    mAreaSizeLabel.Name = "mAreaSizeLabel";

    //
    // mAreaSize
    //
    resources.ApplyResources(mAreaSize,"mAreaSize");
    mAreaSize.Name = "mAreaSize";

    //
    // mWarningLayout
    //
    resources.ApplyResources(mWarningLayout,"mWarningLayout");
    mWarningLayout.Controls.Add(mStatusLabel,1,0);
    mWarningLayout.Controls.Add(mStatusImage,0,0);
    mWarningLayout.Name = "mWarningLayout";
    //
    // mStatusLabel
    //
    resources.ApplyResources(mStatusLabel,"mStatusLabel");
    mStatusLabel.Name = "mStatusLabel";
    //
    // mStatusImage
    //
    resources.ApplyResources(mStatusImage,"mStatusImage");
    mStatusImage.Name = "mStatusImage";
    mStatusImage.TabStop = false;
    //
    // mStatusImageList
    //
    this.mStatusImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mStatusImageList.ImageStream")));
    this.mStatusImageList.TransparentColor = System.Drawing.Color.Transparent;
    this.mStatusImageList.Images.SetKeyName(0, "warning.png");
    this.mStatusImageList.Images.SetKeyName(1, "ok.png");
    resources.ApplyResources(this.mZoomLabel,"mZoomLabel");
    mInfoGrid.SetColumnSpan(this.mZoomLabel,2);
    this.mZoomLabel.ForeColor = System.Drawing.Color.Lime;
    this.mZoomLabel.Name = "mZoomLabel";
    //
    // theMainLayout
    //
    resources.ApplyResources(theMainLayout,"theMainLayout");
    theMainLayout.CausesValidation = false;
    theMainLayout.Controls.Add(theHeaderLayout,0,0);
    theMainLayout.Controls.Add(mDetailsGroup,0,1);
    theMainLayout.Name = "theMainLayout";
    //
    // BirdsEyeImageryDownloadEditPage_t
    //
    resources.ApplyResources(this,"$this");
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.CausesValidation = false;
    this.Controls.Add(theMainLayout);
    this.Name = "BirdsEyeImageryDownloadEditPage_t";
    theMainLayout.ResumeLayout(false);
    theMainLayout.PerformLayout();
    theHeaderLayout.ResumeLayout(false);
    theHeaderLayout.PerformLayout();
    mDetailsGroup.ResumeLayout(false);
    mDetailsGroup.PerformLayout();
    mDetailsGroupTableLayout.ResumeLayout(false);
    mDetailsGroupTableLayout.PerformLayout();
    mInfoGrid.ResumeLayout(false);
    mInfoGrid.PerformLayout();
    this.mToolStrip.ResumeLayout(false);
    this.mToolStrip.PerformLayout();
    this.mWarningLayout.ResumeLayout(false);
    this.mWarningLayout.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)(this.mStatusImage)).EndInit();
    this.ResumeLayout(false);
    this.PerformLayout();

}
#endregion
#endregion

/// <summary>
/// Text changes outside automatic updates count as user edits, and every change, automatic or not,
/// is passed on to the dialog.
/// </summary>
private void HandleNameChanged(System.Object sender, System.EventArgs e)
{
    if (!mAutoNameUpdate)
         mUserEditedName = true;
    mParentDialog.UpdateName(mImageryNameTextBox.Text);
}

void HandleHandToolClick(System.Object sender, System.EventArgs e)
{
Module1.ToolManager().ForceSelect(ToolType_t.eHand);
}

void HandleZoomToolClick(System.Object sender, System.EventArgs e)
{
Module1.ToolManager().ForceSelect(ToolType_t.eZoom);
}

void HandleCreateToolClick(System.Object sender, System.EventArgs e)
{
mParentDialog.SelectBirdsEyeImageryCreateTool();
}

void HandleDrawToolClick(object sender, System.EventArgs e)
{
mParentDialog.SelectBirdsEyeImageryDrawTool();
}

void HandlePreviewCheckChanged(object sender, EventArgs e)
{
}

void HandleShowOnMapClicked(object sender, EventArgs e)
    {
        mParentDialog.ShowDownloadAreaOnMap();
    }

/// <summary>
/// Clears all four tool buttons and checks only the one matching aTool; a tool outside these four
/// leaves all of them unchecked.
/// </summary>
void ToolChanged(ToolType_t aTool)
{
mHandTool.Checked = false;
mZoomTool.Checked = false;
mCreateTool.Checked = false;
mDrawTool.Checked = false;
             
switch (aTool)
    {
    case ToolType_t.eHand:
        mHandTool.Checked = true;
        break;
    
    case ToolType_t.eZoom:
        mZoomTool.Checked = true;
        break;
    
    case ToolType_t.eBirdsEyeImageryCreate:
        mCreateTool.Checked = true;
        break;

    case ToolType_t.eBirdsEyeImageryDraw:
        // Switching to draw removes the create tool's marquees and resets the draw tool's cursor;
        // either tool is skipped when it is absent or of another type.
        BirdsEyeImageryCreateTool_t createTool;
        BirdsEyeImageryDrawTool_t drawTool;

        createTool = Module1.ToolManager().GetTool(ToolType_t.eBirdsEyeImageryCreate) as BirdsEyeImageryCreateTool_t;
        if (createTool != null)
            createTool.DestroyMarquees();

        drawTool = Module1.ToolManager().GetTool(ToolType_t.eBirdsEyeImageryDraw) as BirdsEyeImageryDrawTool_t;
        if(drawTool != null)
            drawTool.SetDefaultCursor();

        mDrawTool.Checked = true;
        break;
    }
}

/// <summary>
/// Lists the detail levels (resolution options) of the chosen provider, by name.
/// </summary>
private unsafe void AddDetailOptions()
{
// BeginUpdate/EndUpdate stop the list from redrawing for each added name.
mDetailComboBox.BeginUpdate();
mDetailComboBox.Items.Clear();
foreach (string name in Module1.GetProviderResolutionOptionNames(mParentDialog.ProviderResolutionOptions()))
{
    mDetailComboBox.Items.Add(name);
}
// After Clear nothing is selected, so a non-empty list selects its first option; that raises
// SelectedIndexChanged, which pushes the option to the dialog.
if (mDetailComboBox.Items.Count > 0 && mDetailComboBox.SelectedIndex < 0)
{
    mDetailComboBox.SelectedIndex = 0;
}
mDetailComboBox.EndUpdate();
}

private unsafe void HandleDetailLevelChanged(object sender, EventArgs e)
{
// The -1 index of an empty or cleared list is ignored, so only non-negative indexes reach the uint
// cast.
if (mDetailComboBox.SelectedIndex >= 0)
{
    mParentDialog.ProviderResolutionOption(Module1.GetProviderResolutionOption(mParentDialog.ProviderResolutionOptions(), (uint)mDetailComboBox.SelectedIndex));
    mParentDialog.UpdateEstimates();
}
}

private void HandleEstimateOverlaySizeChanged(string aEstimateOverlayFileSize, string aEstimateOverlayAreaSize)
{
mFileSizeLabel.Text = aEstimateOverlayFileSize;
mAreaSize.Text = aEstimateOverlayAreaSize;
}

/// <summary>
/// An area over the limits shows the warning; within them, the warning goes.
/// </summary>
private void HandleDownloadLimitsChanged(GeoServiceContracts.TileCountStatus_t aBoundingBoxStatus)
{
mPreviousTileCountStatus = aBoundingBoxStatus;
bool withinLimits = aBoundingBoxStatus == GeoServiceContracts.TileCountStatus_t.eWithinAllLimits;
// Within limits uses image 1 (keyed "ok.png"), otherwise image 0 ("warning.png"); a list with
// fewer than two images shows no image.
mStatusImage.Image = mStatusImageList.Images.Count > 1 ? mStatusImageList.Images[withinLimits ? 1 : 0] : null;
mStatusLabel.Text = withinLimits ? string.Empty : "The selected area is larger than a download may be. Select a smaller area.";
mWarningLayout.Visible = !withinLimits;
}

private void dispose()
{
mParentDialog.Events().EstimateOverlaySizeChanged -= new EstimateOverlaySizeChanged_t(HandleEstimateOverlaySizeChanged);
mParentDialog.Events().DownloadLimitsChanged -= new DownloadLimitsChanged_t(HandleDownloadLimitsChanged);
if (components != null)
{
    components.Dispose();
}
}

#region CODE BEHIND

private Label mZoomLabel;
private bool mAutoNameUpdate = false;

/// <summary>
/// Binds the text box's Text to a fresh tag's Name, updated on each property change and parsed
/// through the naming converter; it also resets the user-edit flag.
/// </summary>
private void InitDefaultName()
{
OverlayNameTag_t tag = new OverlayNameTag_t(string.Empty);
mNameTag = tag;
mUserEditedName = false;
this.mNameBinding = new Binding("Text", tag, "Name", true, DataSourceUpdateMode.OnPropertyChanged);
this.mNameBinding.Parse += new ConvertEventHandler(NativeInterop.Singleton_t<UserDataNamingConverter_t>.Instance.HandleJovlNameParse);
this.mImageryNameTextBox.DataBindings.Add(this.mNameBinding);
}
/// <summary>
/// Requires both that no data store entry in the current workspace already has the text box's name
/// and that IsValidFileNameStrict returns false for it.
/// </summary>
private unsafe bool HasValidName()
{
return !Module1.HasDataStoreEntry(Module1.CurrentWorkspace().AllData.DataStore, mImageryNameTextBox.Text) && !Module1.IsValidFileNameStrict(mImageryNameTextBox.Text);
}

#region WORK AROUND

/// <summary>
/// Holds the name the text box binds to; the NameChanged event follows the Name plus "Changed"
/// pattern that data binding listens to.
/// </summary>
private class OverlayNameTag_t
    {
        public event EventHandler NameChanged;
        public String mName;
        
        public OverlayNameTag_t(String aName)
        {
            this.mName = aName;
        }

        public String Name
        {
            get
            {
                return this.mName;
            }
            set
            {
                // Comparison is on trimmed values, so setting "a " when the name is "a" stores
                // nothing and raises no event.
                String _name = value.Trim();
                if (this.mName.Trim() != _name)
                {
                    this.mName = _name;
                    EventArgs e = EventArgs.Empty;
                    EventHandler handler = this.NameChanged;
                    if (handler != null)
                        handler(this, e);
                }
            }
        }
    }

#endregion

/// <summary>
/// When disposing, dispose runs and the return skips the final call, while finally still calls
/// base.Dispose(true); otherwise only base.Dispose(false) runs.
/// </summary>
protected override void Dispose(bool disposing)
{
  if (disposing)
  try
  {
  unchecked
  {
  dispose();
  return;
  }
  }
  finally
  {
  base.Dispose(true);
  }
  base.Dispose(false);
}
#endregion
private ToolStripButton mShowOnMap;
private System.ComponentModel.IContainer components;
private Label mFileSizeHeaderLabel;
private Label mFileSizeLabel;
private Label mAreaSize;
private Label mAreaSizeLabel;
private ComboBox mDetailComboBox;
private Label mDetailLevelHeader;
private TextBox mImageryNameTextBox;
private TableLayoutPanel mWarningLayout;
private NativeInterop.ClickThroughToolStrip_t mToolStrip;
private ToolStripButton mHandTool;
private ToolStripButton mZoomTool;
private ToolStripButton mCreateTool;
private ToolStripButton mDrawTool;
private Label mStatusLabel;
private PictureBox mStatusImage;
private ImageList mStatusImageList;
private ToolTip mToolTip;
private CheckBox mPreviewCheckBox;
private Binding mNameBinding;
private OverlayNameTag_t mNameTag;
private BirdsEyeImageryDownloadDialog_t mParentDialog;
private GeoServiceContracts.TileCountStatus_t mPreviousTileCountStatus;
private bool mUserEditedName;
    }
}
