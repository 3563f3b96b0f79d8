/*
 * A dialog with a single-select photo and waypoint list for one display group. OK is enabled only
 * while a row is selected. Double-clicking a selected row closes the dialog with OK, and the
 * Cancel button returns Cancel.
 */
using System;

namespace bc
{

  internal class PhotoWaypointSelectionDialog_t : BaseAppForm_t
  {
    private PhotoWaypointSelectionList_t mList;
    private System.Windows.Forms.Button mOkButton;

    public PhotoWaypointSelectionDialog_t( System.Windows.Forms.Form aOwner, string aDialogTitle, System.Guid aDisplayGroupId ) : base( aOwner )
    {
      bool __gen_use_dispose = false;
      try
      {
        InitializeComponent();

        Text = aDialogTitle;

        FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
        SizeGripStyle = System.Windows.Forms.SizeGripStyle.Auto;

        mList.Display( aDisplayGroupId );

        // Runs once at start, so OK matches the list's initial selection, which starts it disabled
        // when nothing is selected.
        HandleSelectedIndexChanged( this, EventArgs.Empty );

        __gen_use_dispose = true;
      }
      finally
      {
        // If any setup step throws, the form is disposed before the exception leaves the
        // constructor.
        if ( !__gen_use_dispose )
        {
          base.Dispose( true );
        }
      }
    }

    private void InitializeComponent()
    {
      System.Windows.Forms.TableLayoutPanel theMainLayout;
      System.Windows.Forms.TableLayoutPanel theTableLayoutPanel2;
      System.Windows.Forms.Button theCancel;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( PhotoWaypointSelectionDialog_t ) );
      mOkButton = new System.Windows.Forms.Button();
      mList = new bc.PhotoWaypointSelectionList_t();
      theMainLayout = new System.Windows.Forms.TableLayoutPanel();
      theTableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      theCancel = new System.Windows.Forms.Button();
      theMainLayout.SuspendLayout();
      theTableLayoutPanel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // theMainLayout
      // 
      resources.ApplyResources( theMainLayout, "theMainLayout" );
      theMainLayout.Controls.Add( theTableLayoutPanel2, 0, 1 );
      theMainLayout.Controls.Add( this.mList, 0, 0 );
      theMainLayout.Name = "theMainLayout";
      // 
      // theTableLayoutPanel2
      // 
      resources.ApplyResources( theTableLayoutPanel2, "theTableLayoutPanel2" );
      theTableLayoutPanel2.Controls.Add( theCancel, 1, 0 );
      theTableLayoutPanel2.Controls.Add( this.mOkButton, 0, 0 );
      theTableLayoutPanel2.Name = "theTableLayoutPanel2";
      // 
      // theCancel
      // 
      resources.ApplyResources( theCancel, "theCancel" );
      theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      theCancel.Name = "theCancel";
      theCancel.UseVisualStyleBackColor = true;
      // 
      // mOkButton
      // 
      this.mOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      resources.ApplyResources( this.mOkButton, "mOkButton" );
      this.mOkButton.Name = "mOkButton";
      this.mOkButton.UseVisualStyleBackColor = true;
      // 
      // mList
      // 
      resources.ApplyResources( this.mList, "mList" );
      this.mList.MultiSelect = false;
      this.mList.Name = "mList";
      this.mList.UseCompatibleStateImageBehavior = false;
      this.mList.SelectedIndexChanged += new System.EventHandler( this.HandleSelectedIndexChanged );
      this.mList.DoubleClick += new System.EventHandler( this.HandleListDoubleClicked );
      // 
      // PhotoWaypointSelectionDialog_t
      // 
      this.AcceptButton = this.mOkButton;
      resources.ApplyResources( this, "$this" );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = theCancel;
      this.Controls.Add( theMainLayout );
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "PhotoWaypointSelectionDialog_t";
      this.ShowInTaskbar = false;
      theMainLayout.ResumeLayout( false );
      theMainLayout.PerformLayout();
      theTableLayoutPanel2.ResumeLayout( false );
      theTableLayoutPanel2.PerformLayout();
      this.ResumeLayout( false );
    }

    private void HandleListDoubleClicked( object sender, EventArgs e )
    {
      if ( mList.SelectedItems.Count > 0 )
      {
        // Setting DialogResult on a modal form closes it.
        DialogResult = System.Windows.Forms.DialogResult.OK;
      }
    }

    private void HandleSelectedIndexChanged( object sender, EventArgs e )
    {
      bool net = ( mList.SelectedItems.Count > 0 );
      mOkButton.Enabled = net;
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool A_0)
    {
      base.Dispose( A_0 );
    }
  }
}
