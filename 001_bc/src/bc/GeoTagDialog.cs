/*
 * Runs a wizard that geotags photos. Each page is a control that ShowPage swaps into the main
 * layout. The dialog's Back and Next clicks go to the page in view, which moves on by calling
 * ShowPage itself. The location page loads photos from a folder into the shared PhotoMatches list.
 * The options page writes a signed time shift in seconds and places those photos on the active
 * track before showing the preview. Button state is read from a page each time a different page is
 * shown. The dialog owns four native handles and releases them only on explicit disposal.
 */
namespace bc;

using NativeInterop;
using Standard;
using Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

internal partial class GeoTagDialog_t : BaseAppForm_t
{
    private IContainer components;

    private Button mCancelButton;

    private Button mFinishButton;

    private Button mNextButton;

    private Button mBackButton;

    private GeoTagLocationPage_t mLocationPage;

    private GeoTagOptionsPage_t mOptionsPage;

    private GeoTagPreviewPage_t mPreviewPage;

    private GeoTagResultsPage_t mResultsPage;

    /// <summary>
    /// The page now shown. Button state, Back and Next clicks, and focus all go through it. It is
    /// null until the first ShowPage.
    /// </summary>
    private WizardPage_t mControlInView;

    private TableLayoutPanel mMainLayout;

    /// <summary>
    /// Photos found in the chosen folder. The location page fills this list, and the options page
    /// places it on the track.
    /// </summary>
    private readonly NativePhotoListHandle mPhotosMatches;

    private readonly NativePhotoListHandle mGeoTaggedPhotos;

    private readonly NativePhotoListHandle mGeoTagFailedPhotos;

    /// <summary>
    /// The options page writes a signed number of seconds into the first eight bytes of this value,
    /// as a double.
    /// </summary>
    private readonly TimeSpanHandle mTimeShift;

    private GeoTagOptions_t mOptions;

    public void ShowPage(WizardPage_t aPage)
    {
        // Showing the page already in view skips the swap and only gives it focus again.
        if (!ReferenceEquals(mControlInView, aPage))
        {
            // The minimum size is pinned to the present size, so removing the old page and adding
            // a smaller one cannot shrink the layout.
            Size mainLayoutSize = mMainLayout.Size;
            mMainLayout.MinimumSize = mainLayoutSize;
            mMainLayout.Controls.Clear();
            mControlInView = aPage;
            mMainLayout.Controls.Add(aPage, 0, 0);
            // The page resets itself before ConfigureButtons reads its state, so the buttons match
            // the page's default values.
            mControlInView.SetDefaultState();
            ConfigureButtons();
        }

        mControlInView.Focus();
    }

    public WizardPage_t LocationPage => mLocationPage;

    public WizardPage_t OptionsPage => mOptionsPage;

    public WizardPage_t PreviewPage => mPreviewPage;

    public WizardPage_t ResultsPage => mResultsPage;

    public GeoTagOptions_t Options => mOptions;

    public unsafe NativePhotoCollection* PhotoMatches => NativePhotoListHandle.op_PointerDereference(mPhotosMatches);

    public unsafe NativePhotoCollection* GeoTaggedPhotos => NativePhotoListHandle.op_PointerDereference(mGeoTaggedPhotos);

    public unsafe NativePhotoCollection* GeoTagFailedPhotos => NativePhotoListHandle.op_PointerDereference(mGeoTagFailedPhotos);

    public unsafe App.Core.TimeSpan_t* TimeShift => TimeSpanHandle.op_PointerDereference(mTimeShift);

    private void ConfigureButtons()
    {
        WizardPage_t current = mControlInView;
        // Before any page is shown there is nothing to ask, so the buttons keep the state set in
        // InitializeComponent.
        if (current is null)
            return;
        
        mBackButton.Visible = current.VisibleBack();
        mBackButton.Enabled = mControlInView.EnableBack();

        mNextButton.Visible = mControlInView.VisibleNext();
        mNextButton.Enabled = mControlInView.EnableNext();
        mNextButton.Text = mControlInView.NextText();

        mFinishButton.Visible = mControlInView.VisibleFinish();
        mFinishButton.Text = mControlInView.FinishText();
        mFinishButton.Enabled = mControlInView.EnableFinish();

        mCancelButton.Visible = mControlInView.VisibleCancel();
        mCancelButton.Enabled = mControlInView.EnableCancel();
        mCancelButton.Text = mControlInView.CancelText();

        // Enter presses the first enabled button of Finish, Next and Cancel, in that order. If
        // none is enabled, AcceptButton keeps its earlier value. For example, a page with Finish
        // disabled and Next enabled makes Enter press Next.
        if (mFinishButton.Enabled)
            AcceptButton = mFinishButton;
        else if (mNextButton.Enabled)
            AcceptButton = mNextButton;
        else if (mCancelButton.Enabled)
            AcceptButton = mCancelButton;
    }

    /// <summary>
    /// Builds the fixed frame: the icon and page host on top, a divider, then the button row.
    /// Cancel and the button row have CausesValidation off, so clicking them does not validate the
    /// focused control.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager componentResourceManager = new(typeof(GeoTagDialog_t));
        mCancelButton = new Button();
        mFinishButton = new Button();
        mNextButton = new Button();
        mBackButton = new Button();
        mMainLayout = new TableLayoutPanel();
        PictureBox theIcon = new();
        TableLayoutPanel theMainLayout = new();
        PictureBox theDivider = new();
        FlowLayoutPanel theButtonLayout = new();
        TableLayoutPanel theTopLayout = new();
        ((ISupportInitialize)theIcon).BeginInit();
        theMainLayout.SuspendLayout();
        ((ISupportInitialize)theDivider).BeginInit();
        theButtonLayout.SuspendLayout();
        theTopLayout.SuspendLayout();
        SuspendLayout();
        componentResourceManager.ApplyResources(theIcon, "theIcon");
        theIcon.Name = "theIcon";
        theIcon.TabStop = false;
        componentResourceManager.ApplyResources(theMainLayout, "theMainLayout");
        theMainLayout.Controls.Add(theDivider, 0, 1);
        theMainLayout.Controls.Add(theButtonLayout, 0, 2);
        theMainLayout.Controls.Add(theTopLayout, 0, 0);
        theMainLayout.Name = "theMainLayout";
        componentResourceManager.ApplyResources(theDivider, "theDivider");
        theDivider.Name = "theDivider";
        theDivider.TabStop = false;
        componentResourceManager.ApplyResources(theButtonLayout, "theButtonLayout");
        theButtonLayout.CausesValidation = false;
        theButtonLayout.Controls.Add(mCancelButton);
        theButtonLayout.Controls.Add(mFinishButton);
        theButtonLayout.Controls.Add(mNextButton);
        theButtonLayout.Controls.Add(mBackButton);
        theButtonLayout.Name = "theButtonLayout";
        componentResourceManager.ApplyResources(mCancelButton, "mCancelButton");
        mCancelButton.CausesValidation = false;
        mCancelButton.MinimumSize = new Size(80, 24);
        mCancelButton.Name = "mCancelButton";
        mCancelButton.UseVisualStyleBackColor = true;
        mCancelButton.Click += HandleCancelClicked;
        componentResourceManager.ApplyResources(mFinishButton, "mFinishButton");
        mFinishButton.MinimumSize = new Size(80, 24);
        mFinishButton.Name = "mFinishButton";
        mFinishButton.UseVisualStyleBackColor = true;
        mFinishButton.Click += HandleFinishClicked;
        componentResourceManager.ApplyResources(mNextButton, "mNextButton");
        mNextButton.MinimumSize = new Size(80, 24);
        mNextButton.Name = "mNextButton";
        mNextButton.UseVisualStyleBackColor = true;
        mNextButton.Click += HandleNextClicked;
        componentResourceManager.ApplyResources(mBackButton, "mBackButton");
        mBackButton.MinimumSize = new Size(80, 24);
        mBackButton.Name = "mBackButton";
        mBackButton.UseVisualStyleBackColor = true;
        mBackButton.Click += HandleBackClicked;
        componentResourceManager.ApplyResources(theTopLayout, "theTopLayout");
        theTopLayout.Controls.Add(mMainLayout, 0, 0);
        theTopLayout.Controls.Add(theIcon, 0, 0);
        theTopLayout.Name = "theTopLayout";
        componentResourceManager.ApplyResources(mMainLayout, "mMainLayout");
        mMainLayout.CausesValidation = false;
        mMainLayout.MinimumSize = new Size(420, 200);
        mMainLayout.Name = "mMainLayout";
        componentResourceManager.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(theMainLayout);
        Name = "GeoTagDialog_t";
        ((ISupportInitialize)theIcon).EndInit();
        theMainLayout.ResumeLayout(false);
        theMainLayout.PerformLayout();
        ((ISupportInitialize)theDivider).EndInit();
        theButtonLayout.ResumeLayout(false);
        theButtonLayout.PerformLayout();
        theTopLayout.ResumeLayout(false);
        theTopLayout.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    private void HandleBackClicked(object sender, EventArgs e)
    {
        // The page in view decides where Back and Next lead.
        mControlInView.HandleBackClicked(sender, e);
    }

    private void HandleNextClicked(object sender, EventArgs e)
    {
        mControlInView.HandleNextClicked(sender, e);
    }

    private void HandleFinishClicked(object sender, EventArgs e)
    {
        // Finish and Cancel both close the form with no further steps.
        Close();
    }

    private void HandleCancelClicked(object sender, EventArgs e)
    {
        Close();
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Managed parts go first, then the base form and its controls, then the four handles in
        // reverse of their field order. Each step sits in a finally, so one throw does not skip
        // the rest.
        if (disposing)
        {
            try
            {
                DisposeManaged();
            }
            finally
            {
                try
                {
                    base.Dispose(true);
                }
                finally
                {
                    try
                    {
                        mTimeShift.Dispose();
                    }
                    finally
                    {
                        try
                        {
                            mGeoTagFailedPhotos.Dispose();
                        }
                        finally
                        {
                            try
                            {
                                mGeoTaggedPhotos.Dispose();
                            }
                            finally
                            {
                                mPhotosMatches.Dispose();
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // On the finalizer path only the base class is told; the handles are left alone.
            base.Dispose(false);
        }
    }
}

internal partial class GeoTagLocationPage_t : WizardPage_t
{
    private IContainer components;

    private ToolTip mToolTip;

    private FolderBrowserDialog mFolderBrowserDialog;

    private TextBox mPathTextBox;

    /// <summary>
    /// The owning dialog. Next uses its options, its photo list and its ShowPage.
    /// </summary>
    private GeoTagDialog_t mParentDialog;

    public GeoTagLocationPage_t(GeoTagDialog_t aParentDialog)
    {
        mParentDialog = aParentDialog;
        // If InitializeComponent or reading the saved folder throws, the flag stays false and the
        // base disposes before the exception leaves the constructor.
        bool initialized = false;
        
        try
        {
            InitializeComponent();
            mPathTextBox.Text = mParentDialog.Options.GeoTagDirectory;
            initialized = true;
        }
        finally
        {
            if (!initialized)
                base.Dispose(true);
        }
    }

    /// <summary>
    /// Nothing is reset, so the path box keeps its text when the options page's Back returns here.
    /// </summary>
    public override void SetDefaultState()
    {
    }

    /// <summary>
    /// Next and Cancel are enabled on this page; Back and Finish use what WizardPage_t returns.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public override bool EnableNext()
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool EnableCancel()
    {
        return true;
    }

    /// <summary>
    /// Next takes the folder's photos and goes on to the options; a folder that is missing or
    /// holds no photo that says when it was taken is refused with a tip on the box.
    /// </summary>
    public override unsafe void HandleNextClicked(object sender, EventArgs e)
    {
        // Surrounding blanks are trimmed, both for the check and for the saved setting.
        string vFolder = mPathTextBox.Text.Trim();
        // The || short-circuits, so photos are loaded only for a folder that exists. A load result
        // of 0 counts as no usable photos and keeps the user on this page.
        if (!System.IO.Directory.Exists(vFolder) || Module1.LoadGeoTagPhotos(mParentDialog.PhotoMatches, vFolder) == 0)
        {
            // The tip appears just below the box, offset by its height. The box's Leave and
            // KeyPress handlers remove it.
            mToolTip.Show("The folder holds no photos that say when they were taken.", mPathTextBox, 0, mPathTextBox.Height);
            return;
        }
        // The folder is stored only after a successful load, so a refused path never replaces the
        // saved one.
        mParentDialog.Options.GeoTagDirectory = vFolder;
        mParentDialog.Options.Save();
        mParentDialog.ShowPage(mParentDialog.OptionsPage);
    }

    private void InitializeComponent()
    {
        components = new Container();
        TableLayoutPanel thePathLayout;
        TableLayoutPanel theMainLayout;
        ComponentResourceManager componentResourceManager = new(typeof(GeoTagLocationPage_t));
        mPathTextBox = new TextBox();
        mToolTip = new ToolTip(components);
        mFolderBrowserDialog = new FolderBrowserDialog();
        theMainLayout = new TableLayoutPanel();
        thePathLayout = new TableLayoutPanel();
        Button theBrowseButton = new();
        Label theSelectDirLabel = new();
        Label theInfoLabel = new();
        theMainLayout.SuspendLayout();
        thePathLayout.SuspendLayout();
        SuspendLayout();
        componentResourceManager.ApplyResources(theMainLayout, "theMainLayout");
        theMainLayout.Controls.Add(thePathLayout, 0, 1);
        theMainLayout.Controls.Add(theInfoLabel, 0, 0);
        theMainLayout.Name = "theMainLayout";
        componentResourceManager.ApplyResources(thePathLayout, "thePathLayout");
        thePathLayout.Controls.Add(theSelectDirLabel, 0, 0);
        thePathLayout.Controls.Add(theBrowseButton, 1, 1);
        thePathLayout.Controls.Add(mPathTextBox, 0, 1);
        thePathLayout.Name = "thePathLayout";
        componentResourceManager.ApplyResources(theSelectDirLabel, "theSelectDirLabel");
        theSelectDirLabel.Name = "theSelectDirLabel";
        componentResourceManager.ApplyResources(theBrowseButton, "theBrowseButton");
        theBrowseButton.MinimumSize = new Size(80, 24);
        theBrowseButton.Name = "theBrowseButton";
        theBrowseButton.UseVisualStyleBackColor = true;
        theBrowseButton.Click += new EventHandler(HandleBrowseClick);
        componentResourceManager.ApplyResources(mPathTextBox, "mPathTextBox");
        mPathTextBox.Name = "mPathTextBox";
        mPathTextBox.Leave += new EventHandler(HandlePathTextBoxLeave);
        mPathTextBox.KeyPress += new KeyPressEventHandler(HandlePathTextBoxKeyPress);
        componentResourceManager.ApplyResources(theInfoLabel, "theInfoLabel");
        theInfoLabel.Name = "theInfoLabel";
        componentResourceManager.ApplyResources(mFolderBrowserDialog, "mFolderBrowserDialog");
        mFolderBrowserDialog.ShowNewFolderButton = false;
        componentResourceManager.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(theMainLayout);
        Name = "GeoTagLocationPage_t";
        theMainLayout.ResumeLayout(false);
        theMainLayout.PerformLayout();
        thePathLayout.ResumeLayout(false);
        thePathLayout.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    private void HandlePathTextBoxLeave(object sender, EventArgs e)
    {
        mToolTip.RemoveAll();
    }

    private void HandlePathTextBoxKeyPress(object sender, KeyPressEventArgs e)
    {
        mToolTip.RemoveAll();
    }

    private void HandleBrowseClick(object sender, EventArgs e)
    {
        // An empty box leaves the browser's earlier SelectedPath as its start folder.
        if (!string.IsNullOrEmpty(mPathTextBox.Text))
        {
            // The text seeds the browser's start folder only when it passes Module1.FolderExists.
            if (Module1.FolderExists(mPathTextBox.Text))
                mFolderBrowserDialog.SelectedPath = mPathTextBox.Text;
        }

        mFolderBrowserDialog.ShowDialog();
        // The ShowDialog result is ignored, so the box is overwritten with SelectedPath even after
        // Cancel.
        mPathTextBox.Text = mFolderBrowserDialog.SelectedPath;
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Managed parts go first; the finally makes the base page dispose even if they throw.
        if (disposing)
        {
            try
            {
                DisposeManaged();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
            base.Dispose(false);
    }
}

internal partial class GeoTagOptionsPage_t : WizardPage_t
{
    private Container components;

    private NumericUpDown mHours;

    private NumericUpDown mMinutes;

    private NumericUpDown mSeconds;

    private Button mSignButton;

    private CheckBox mCreateWaypointsOption;

    private Label mStatusLabel;

    private GeoTagDialog_t mParentDialog;

    /// <summary>
    /// Nothing is reset, so the shift and the waypoint choice keep their values across Back and
    /// Next.
    /// </summary>
    public override void SetDefaultState()
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool EnableNext()
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool EnableBack()
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool EnableCancel()
    {
        return true;
    }

    /// <summary>
    /// Back always returns to the location page.
    /// </summary>
    public override void HandleBackClicked(object sender, EventArgs e)
    {
        mParentDialog.ShowPage(mParentDialog.LocationPage);
    }

    /// <summary>
    /// Next keeps the time shift (the sign button's sign on hours, minutes and seconds) and the
    /// waypoint choice, places the photos on the active track and shows the preview.
    /// </summary>
    public override unsafe void HandleNextClicked(object sender, EventArgs e)
    {
        // The sum is done in decimal and converted to double once. Example: sign "-", 1 h 30 m 15
        // s gives 1*3600 + 30*60 + 15 = 5415, stored as -5415.0.
        double vShift = (double)(mHours.Value * 3600 + mMinutes.Value * 60 + mSeconds.Value);
        *(double*)mParentDialog.TimeShift = mSignButton.Text.Contains("-") ? -vShift : vShift;
        mParentDialog.Options.CreateWaypoints = mCreateWaypointsOption.Checked;
        // Save writes the waypoint choice to the user settings before placement runs.
        mParentDialog.Options.Save();
        // Placement gets the TimeShift pointer just written and the matches loaded on the location
        // page, applied to the active track.
        Module1.PlaceGeoTagPhotos(mParentDialog.PhotoMatches, Module1.GetActiveData().ActiveTrack(), mParentDialog.TimeShift);
        mParentDialog.ShowPage(mParentDialog.PreviewPage);
    }

    /// <summary>
    /// Minutes and seconds are capped at 59 through decimal bit arrays whose low word is 59. Each
    /// number box selects its text on entry.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager componentResourceManager = new(typeof(GeoTagOptionsPage_t));
        mHours = new NumericUpDown();
        mMinutes = new NumericUpDown();
        mSeconds = new NumericUpDown();
        mSignButton = new Button();
        mCreateWaypointsOption = new CheckBox();
        TableLayoutPanel theTimeShiftInputLayout;
        TableLayoutPanel theWaypointCreateLayout;
        GroupBox theWaypointCreateGroupBox;
        GroupBox theTimeShiftGroupBox;
        TableLayoutPanel theTimeShiftLayout;
        Label theTimeShiftLabel = new();
        Label theSeconds;
        Label theMinutes;
        Label theHours = new();
        theMinutes = new Label();
        theSeconds = new Label();
        theTimeShiftInputLayout = new TableLayoutPanel();
        theTimeShiftLayout = new TableLayoutPanel();
        theTimeShiftGroupBox = new GroupBox();
        theWaypointCreateGroupBox = new GroupBox();
        theWaypointCreateLayout = new TableLayoutPanel();
        theTimeShiftInputLayout.SuspendLayout();
        ((ISupportInitialize)mHours).BeginInit();
        ((ISupportInitialize)mMinutes).BeginInit();
        ((ISupportInitialize)mSeconds).BeginInit();
        theTimeShiftLayout.SuspendLayout();
        theTimeShiftGroupBox.SuspendLayout();
        theWaypointCreateGroupBox.SuspendLayout();
        theWaypointCreateLayout.SuspendLayout();
        SuspendLayout();
        componentResourceManager.ApplyResources(theTimeShiftLabel, "theTimeShiftLabel");
        theTimeShiftLabel.MaximumSize = new Size(400, 0);
        theTimeShiftLabel.Name = "theTimeShiftLabel";
        componentResourceManager.ApplyResources(theHours, "theHours");
        theHours.Name = "theHours";
        componentResourceManager.ApplyResources(theMinutes, "theMinutes");
        theMinutes.Name = "theMinutes";
        componentResourceManager.ApplyResources(theSeconds, "theSeconds");
        theSeconds.Name = "theSeconds";
        componentResourceManager.ApplyResources(theTimeShiftInputLayout, "theTimeShiftInputLayout");
        theTimeShiftInputLayout.Controls.Add(mHours, 1, 0);
        theTimeShiftInputLayout.Controls.Add(theHours, 1, 1);
        theTimeShiftInputLayout.Controls.Add(mMinutes, 2, 0);
        theTimeShiftInputLayout.Controls.Add(mSeconds, 3, 0);
        theTimeShiftInputLayout.Controls.Add(theMinutes, 2, 1);
        theTimeShiftInputLayout.Controls.Add(theSeconds, 3, 1);
        theTimeShiftInputLayout.Controls.Add(mSignButton, 0, 0);
        theTimeShiftInputLayout.Name = "theTimeShiftInputLayout";
        componentResourceManager.ApplyResources(mHours, "mHours");
        mHours.Name = "mHours";
        mHours.Enter += new EventHandler(HandleOffsetEnter);
        componentResourceManager.ApplyResources(mMinutes, "mMinutes");
        int[] bits = new int[4] { 59, 0, 0, 0 };
        mMinutes.Maximum = new decimal(bits);
        mMinutes.Name = "mMinutes";
        mMinutes.Enter += new EventHandler(HandleOffsetEnter);
        componentResourceManager.ApplyResources(mSeconds, "mSeconds");
        bits = new int[4] { 59, 0, 0, 0 };
        mSeconds.Maximum = new decimal(bits);
        mSeconds.Name = "mSeconds";
        mSeconds.Enter += new EventHandler(HandleOffsetEnter);
        componentResourceManager.ApplyResources(mSignButton, "mSignButton");
        Color menuHighlight = SystemColors.MenuHighlight;
        mSignButton.FlatAppearance.BorderColor = menuHighlight;
        mSignButton.Name = "mSignButton";
        mSignButton.UseVisualStyleBackColor = true;
        mSignButton.Click += new EventHandler(HandleSignButtonClicked);
        componentResourceManager.ApplyResources(theTimeShiftLayout, "theTimeShiftLayout");
        theTimeShiftLayout.Controls.Add(theTimeShiftLabel, 0, 0);
        theTimeShiftLayout.Controls.Add(theTimeShiftInputLayout, 0, 1);
        theTimeShiftLayout.Name = "theTimeShiftLayout";
        componentResourceManager.ApplyResources(theTimeShiftGroupBox, "theTimeShiftGroupBox");
        theTimeShiftGroupBox.Controls.Add(theTimeShiftLayout);
        theTimeShiftGroupBox.Name = "theTimeShiftGroupBox";
        theTimeShiftGroupBox.TabStop = false;
        componentResourceManager.ApplyResources(theWaypointCreateGroupBox, "theWaypointCreateGroupBox");
        theWaypointCreateGroupBox.Controls.Add(mCreateWaypointsOption);
        theWaypointCreateGroupBox.Name = "theWaypointCreateGroupBox";
        theWaypointCreateGroupBox.TabStop = false;
        componentResourceManager.ApplyResources(mCreateWaypointsOption, "mCreateWaypointsOption");
        mCreateWaypointsOption.Name = "mCreateWaypointsOption";
        mCreateWaypointsOption.UseVisualStyleBackColor = true;
        componentResourceManager.ApplyResources(theWaypointCreateLayout, "theWaypointCreateLayout");
        theWaypointCreateLayout.Controls.Add(theTimeShiftGroupBox, 0, 1);
        theWaypointCreateLayout.Controls.Add(theWaypointCreateGroupBox, 0, 0);
        theWaypointCreateLayout.Name = "theWaypointCreateLayout";
        componentResourceManager.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(theWaypointCreateLayout);
        Name = "GeoTagOptionsPage_t";
        theTimeShiftInputLayout.ResumeLayout(false);
        theTimeShiftInputLayout.PerformLayout();
        ((ISupportInitialize)mHours).EndInit();
        ((ISupportInitialize)mMinutes).EndInit();
        ((ISupportInitialize)mSeconds).EndInit();
        theTimeShiftLayout.ResumeLayout(false);
        theTimeShiftLayout.PerformLayout();
        theTimeShiftGroupBox.ResumeLayout(false);
        theTimeShiftGroupBox.PerformLayout();
        theWaypointCreateGroupBox.ResumeLayout(false);
        theWaypointCreateGroupBox.PerformLayout();
        theWaypointCreateLayout.ResumeLayout(false);
        theWaypointCreateLayout.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    private void HandleSignButtonClicked(object sender, EventArgs e)
    {
        // The sign toggles between "+" and "-". Text holding neither is left alone, and
        // HandleNextClicked treats any text without "-" as positive.
        if (mSignButton.Text.Contains("+"))
            mSignButton.Text = "-";
        else if (mSignButton.Text.Contains("-"))
            mSignButton.Text = "+";
    }

    private void HandleOffsetEnter(object sender, EventArgs e)
    {
        NumericUpDown upDown = (NumericUpDown)sender;
        // BeginInvoke queues the call on the message loop, so the text is selected after the Enter
        // event has returned.
        BeginInvoke(new bf.SelectTextDelegate_t(SelectText), upDown);
    }

    private void SelectText(NumericUpDown aUpDown)
    {
        // Selecting the whole text lets a typed digit replace the old value.
        aUpDown.Select(0, aUpDown.Text.Length);
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Managed parts go first; the finally makes the base page dispose even if they throw.
        if (disposing)
        {
            try
            {
                DisposeManaged();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
            base.Dispose(false);
    }
}
