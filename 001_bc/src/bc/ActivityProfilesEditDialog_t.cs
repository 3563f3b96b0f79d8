/*
 * Dialog for creating or editing one activity profile: its name, vehicle type, a custom display
 * image and a hidden flag. The profile id fixed at construction, 0 for a new one, decides which
 * fields can be edited. OK stays disabled while the name is empty; when clicked it saves every
 * field through Module1.SaveActivityProfile and closes with DialogResult.OK. Cancel closes through
 * the form's CancelButton.
 */
using System;
using System.Windows.Forms;
using pro;
namespace bc {
internal partial class ActivityProfilesEditDialog_t : BaseAppForm_t {
   private System.ComponentModel.Container components = null;
   private TextBox mName;
   private Button mOkButton;
   private Button mCancel;
   private ActivityProfileVehicleToolBar_t mVehicleToolBar;
   private NativeInterop.CachedImageBox_t mProfileImage;
   private Button mBrowseButton;
   private CheckBox mHidden;
   private int mEditProfile;
   private String mCustomProfileImagePath = String.Empty;

   /// <summary>
   /// The image box is wrapped in BeginInit and EndInit; since no image is set yet, its EndInit
   /// resizes nothing.
   /// </summary>
   private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof(ActivityProfilesEditDialog_t) );
      TableLayoutPanel mainLayout = new TableLayoutPanel();
      Label theNameLabel = new Label();
      Label theVehicleLabel = new Label();
      this.mName = new TextBox();
      this.mVehicleToolBar = new ActivityProfileVehicleToolBar_t();
      this.mHidden = new CheckBox();
      FlowLayoutPanel buttonLayout = new FlowLayoutPanel();
      this.mOkButton = new Button();
      this.mCancel = new Button();
      Label theDisplayImageLabel = new Label();
      TableLayoutPanel displayImageLayout = new TableLayoutPanel();
      this.mBrowseButton = new Button();
      this.mProfileImage = new NativeInterop.CachedImageBox_t();
      mainLayout.SuspendLayout();
      buttonLayout.SuspendLayout();
      displayImageLayout.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mProfileImage)).BeginInit();
      this.SuspendLayout();
      resources.ApplyResources( mainLayout, "theMainLayout" );
      mainLayout.Controls.Add( theNameLabel, 0, 0 );
      mainLayout.Controls.Add( theVehicleLabel, 0, 1 );
      mainLayout.Controls.Add( this.mName, 1, 0 );
      mainLayout.Controls.Add( this.mVehicleToolBar, 1, 1 );
      mainLayout.Controls.Add( this.mHidden, 1, 3 );
      mainLayout.Controls.Add( buttonLayout, 1, 4 );
      mainLayout.Controls.Add( theDisplayImageLabel, 0, 2 );
      mainLayout.Controls.Add( displayImageLayout, 1, 2 );
      mainLayout.Name = "theMainLayout";
      resources.ApplyResources( theNameLabel, "theNameLabel" );
      theNameLabel.Name = "theNameLabel";
      resources.ApplyResources( theVehicleLabel, "theVehicleLabel" );
      theVehicleLabel.Name = "theVehicleLabel";
      resources.ApplyResources( this.mName, "mName" );
      this.mName.Name = "mName";
      this.mName.TextChanged += new System.EventHandler( this.HandleTextChanged );
      resources.ApplyResources( this.mVehicleToolBar, "mVehicleToolBar" );
      this.mVehicleToolBar.GripStyle = ToolStripGripStyle.Hidden;
      this.mVehicleToolBar.Name = "mVehicleToolBar";
      this.mVehicleToolBar.RenderMode = ToolStripRenderMode.System;
      resources.ApplyResources( this.mHidden, "mHidden" );
      this.mHidden.Name = "mHidden";
      this.mHidden.UseVisualStyleBackColor = true;
      resources.ApplyResources( buttonLayout, "theButtonLayout" );
      buttonLayout.Controls.Add( this.mOkButton );
      buttonLayout.Controls.Add( this.mCancel );
      buttonLayout.Name = "theButtonLayout";
      resources.ApplyResources( this.mOkButton, "mOkButton" );
      this.mOkButton.Name = "mOkButton";
      this.mOkButton.UseVisualStyleBackColor = true;
      this.mOkButton.Click += new System.EventHandler( this.HandleOkClicked );
      resources.ApplyResources( this.mCancel, "mCancel" );
      this.mCancel.DialogResult = DialogResult.Cancel;
      this.mCancel.Name = "mCancel";
      this.mCancel.UseVisualStyleBackColor = true;
      resources.ApplyResources( theDisplayImageLabel, "theDisplayImageLabel" );
      theDisplayImageLabel.Name = "theDisplayImageLabel";
      resources.ApplyResources( displayImageLayout, "theDisplayImageLayout" );
      displayImageLayout.Controls.Add( this.mBrowseButton, 1, 0 );
      displayImageLayout.Controls.Add( this.mProfileImage, 0, 0 );
      displayImageLayout.Name = "theDisplayImageLayout";
      resources.ApplyResources( this.mBrowseButton, "mBrowseButton" );
      this.mBrowseButton.Name = "mBrowseButton";
      this.mBrowseButton.UseVisualStyleBackColor = true;
      this.mBrowseButton.Click += new System.EventHandler( this.HandleImageBrowseClicked );
      resources.ApplyResources( this.mProfileImage, "mProfileImage" );
      this.mProfileImage.BorderStyle = BorderStyle.FixedSingle;
      this.mProfileImage.Name = "mProfileImage";
      this.mProfileImage.TabStop = false;
      this.AcceptButton = this.mOkButton;
      resources.ApplyResources( this, "$this" );
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = this.mCancel;
      this.Controls.Add( mainLayout );
      this.Name = "ActivityProfilesEditDialog_t";
      mainLayout.ResumeLayout( false );
      mainLayout.PerformLayout();
      buttonLayout.ResumeLayout( false );
      buttonLayout.PerformLayout();
      displayImageLayout.ResumeLayout( false );
      ((System.ComponentModel.ISupportInitialize)(this.mProfileImage)).EndInit();
      this.ResumeLayout( false );
      this.PerformLayout();

   }

   /// <summary>
   /// Opens the dialog for a new profile (id 0).
   /// </summary>
   public ActivityProfilesEditDialog_t( IWin32Window aOwner ) : this( aOwner, 0 ) {
   }

   /// <summary>
   /// Opens the dialog on an existing profile; which fields may change depends on its id.
   /// </summary>
   public ActivityProfilesEditDialog_t( IWin32Window aOwner, int aProfileId ) : base() {
      InitializeComponent();
      // An owner that is not a Form leaves Owner null.
      Owner = aOwner as Form;
      mEditProfile = aProfileId;
      if ( mEditProfile != 0 ) {
         mName.Text = Module1.GetActivityProfileName( mEditProfile );
      }
      mName.Enabled = EnableNameEdit();
      mVehicleToolBar.Enabled = EnableVehicleTypeOption();
      mBrowseButton.Enabled = EnableImageBrowse();
      // Sets OK's starting state; after this HandleTextChanged keeps it in step with the name.
      mOkButton.Enabled = (String.IsNullOrEmpty( mName.Text ) == false);
   }

   /// <summary>
   /// Stores the profile: a new one takes the vehicle picked in the toolbar.
   /// </summary>
   private void HandleOkClicked( object sender, EventArgs e ) {
      Module1.SaveActivityProfile( mEditProfile, mName.Text, mVehicleToolBar.SelectedActivityProfileId,
                                   mCustomProfileImagePath, mHidden.Checked );
      DialogResult = DialogResult.OK;
      Close();
   }

   private void HandleImageBrowseClicked( object sender, EventArgs e ) {
      using ( OpenFileDialog vDialog = new OpenFileDialog() ) {
         vDialog.Filter = "Images|*.png;*.bmp;*.jpg;*.jpeg;*.gif;*.ico";
         if ( vDialog.ShowDialog( this ) == DialogResult.OK ) {
            // The path is kept for saving; if no file is chosen it stays as it was.
            mCustomProfileImagePath = vDialog.FileName;
            mProfileImage.Image = System.Drawing.Image.FromFile( mCustomProfileImagePath );
         }
      }
   }

   private void HandleTextChanged( object sender, EventArgs e ) {
      mOkButton.Enabled = (String.IsNullOrEmpty( mName.Text ) == false);
   }

   private bool EnableNameEdit(){
      // Ids 0 or 15 and up allow name and image edits, while only 0 allows the vehicle. Example:
      // id 3 leaves only the hidden flag editable; id 20 allows name, image and hidden flag.
      return ( mEditProfile == 0 ||
               mEditProfile >= 15 ) ? true : false;
   }

   private bool EnableVehicleTypeOption(){
      return mEditProfile == 0 ? true : false;
   }

   private bool EnableImageBrowse(){
      return ( mEditProfile == 0 ||
               mEditProfile >= 15 ) ? true : false;
   }

   protected override void Dispose( Boolean aDisposing ) {
      if ( aDisposing ) {
         try {
            if ( components != null ) {
               components.Dispose();
            }
         } finally {
            base.Dispose( true );
         }
      } else {
         base.Dispose( false );
      }
   }
}
}
