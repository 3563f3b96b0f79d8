/*
 * A wizard page where the user picks an adventure. Initialize binds the page's
 * AdventureSelectionList_t to a shared AdventureSelectionListCache_t, and SelectedAdventureRecipe
 * reads the chosen recipe pointer back from the list. The wizard's Next button follows the
 * selection: it is set when the page is displayed and again on every selection change. Hovering
 * the help icon or label shows a tooltip on the wizard's shared ToolTip; leaving either control,
 * or disposing the page, hides it.
 */
using System;
using System.Windows.Forms;

namespace bc
{
  internal partial class AdventureCreationWizardSelectAdventureControl_t : WizardControl_t
  {
    /// <summary>
    /// The host dialog that owns the Next button and the shared ToolTip. Only
    /// ReleaseManagedResources checks it for null.
    /// </summary>
    private WizardDialogIntf_t mWizard;

    private System.Windows.Forms.Label mDescription;
    private System.Windows.Forms.Label mListLabel;
    private AdventureSelectionList_t mList;
    private System.Windows.Forms.TableLayoutPanel mHelpLayout;
    private System.Windows.Forms.PictureBox mHelpIcon;
    private System.Windows.Forms.Label mHelpLabel;
    private string mHelpToolTipText;

    /// <summary>
    /// The page of the wizard where the user picks one of the possible adventures.
    /// </summary>
    public AdventureCreationWizardSelectAdventureControl_t( WizardDialogIntf_t aWizard )
    {
      mWizard = aWizard;
      InitializeComponent();
      mHelpToolTipText = "Adventures are made from your tracks and the photos, videos and waypoints along them. The score tells how much of them an adventure takes in.";
    }

    public void Initialize( AdventureSelectionListCache_t aCache )
    {
      // The page keeps no reference to the cache; only the list holds it.
      mList.Initialize( aCache );
    }

    public unsafe adv.AdventureRecipe_t* SelectedAdventureRecipe
    {
      get
      {
        return mList.SelectedAdventureRecipe;
      }
    }

    /// <summary>
    /// Next is enabled only while a recipe is selected, as when the selection changes.
    /// </summary>
    public override void DisplayContent( object aObject )
    {
      mWizard.NextBtn.Enabled = ( mList.SelectedIndices.Count > 0 );
    }

    public override void ClearContent()
    {
    }

    private void InitializeComponent()
    {
      System.Windows.Forms.TableLayoutPanel theMainLayout;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( AdventureCreationWizardSelectAdventureControl_t ) );
      mDescription = new System.Windows.Forms.Label();
      mListLabel = new System.Windows.Forms.Label();
      mHelpLayout = new System.Windows.Forms.TableLayoutPanel();
      mHelpIcon = new System.Windows.Forms.PictureBox();
      mHelpLabel = new System.Windows.Forms.Label();
      mList = new bc.AdventureSelectionList_t();
      theMainLayout = new System.Windows.Forms.TableLayoutPanel();
      theMainLayout.SuspendLayout();
      mHelpLayout.SuspendLayout();
      ( ( System.ComponentModel.ISupportInitialize )( mHelpIcon ) ).BeginInit();
      this.SuspendLayout();
      // 
      // theMainLayout
      // 
      resources.ApplyResources( theMainLayout, "theMainLayout" );
      theMainLayout.Controls.Add( this.mDescription, 0, 0 );
      theMainLayout.Controls.Add( this.mListLabel, 0, 1 );
      theMainLayout.Controls.Add( this.mHelpLayout, 0, 3 );
      theMainLayout.Controls.Add( this.mList, 0, 2 );
      theMainLayout.Name = "theMainLayout";
      // 
      // mDescription
      // 
      resources.ApplyResources( this.mDescription, "mDescription" );
      this.mDescription.Name = "mDescription";
      // 
      // mListLabel
      // 
      resources.ApplyResources( this.mListLabel, "mListLabel" );
      this.mListLabel.Name = "mListLabel";
      // 
      // mHelpLayout
      // 
      resources.ApplyResources( this.mHelpLayout, "mHelpLayout" );
      this.mHelpLayout.Controls.Add( this.mHelpIcon, 0, 0 );
      this.mHelpLayout.Controls.Add( this.mHelpLabel, 1, 0 );
      this.mHelpLayout.Name = "mHelpLayout";
      // 
      // mHelpIcon
      // 
      resources.ApplyResources( this.mHelpIcon, "mHelpIcon" );
      this.mHelpIcon.Name = "mHelpIcon";
      this.mHelpIcon.TabStop = false;
      this.mHelpIcon.MouseLeave += new System.EventHandler( this.HandleHelpMouseLeave );
      this.mHelpIcon.MouseEnter += new System.EventHandler( this.HandleHelpMouseEnter );
      // 
      // mHelpLabel
      // 
      resources.ApplyResources( this.mHelpLabel, "mHelpLabel" );
      this.mHelpLabel.Name = "mHelpLabel";
      this.mHelpLabel.MouseLeave += new System.EventHandler( this.HandleHelpMouseLeave );
      this.mHelpLabel.MouseEnter += new System.EventHandler( this.HandleHelpMouseEnter );
      // 
      // mList
      // 
      resources.ApplyResources( this.mList, "mList" );
      this.mList.Name = "mList";
      this.mList.UseCompatibleStateImageBehavior = false;
      this.mList.SelectedIndexChanged += new System.EventHandler( this.HandleListSelectedIndexChanged );
      // 
      // AdventureCreationWizardSelectAdventureControl_t
      // 
      resources.ApplyResources( this, "$this" );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add( theMainLayout );
      this.Name = "AdventureCreationWizardSelectAdventureControl_t";
      theMainLayout.ResumeLayout( false );
      theMainLayout.PerformLayout();
      mHelpLayout.ResumeLayout( false );
      mHelpLayout.PerformLayout();
      ( ( System.ComponentModel.ISupportInitialize )( mHelpIcon ) ).EndInit();
      this.ResumeLayout( false );
    }

    private void HandleHelpMouseEnter( object sender, EventArgs __unnamed001 )
    {
      // Puts the tip at the label's right edge, level with its top. For a label 120 px wide the
      // offset is (120, 0), relative to the label.
      System.Drawing.Point offset = new System.Drawing.Point( mHelpLabel.Width, 0 );

      // The tip stays up for 30000 ms (30 s) unless the pointer leaves first.
      mWizard.ToolTip.Show( mHelpToolTipText, mHelpLabel, offset, 30000 );
    }

    private void HandleHelpMouseLeave( object sender, EventArgs __unnamed001 )
    {
      // Both the icon and the label route MouseLeave here, so leaving either one hides the tip.
      mWizard.ToolTip.Hide( this );
    }

    private void HandleListSelectedIndexChanged( object sender, EventArgs e )
    {
      // Next is enabled when one or more rows are selected and disabled when the selection
      // empties.
      bool enabled = ( mList.SelectedIndices.Count > 0 );

      mWizard.NextBtn.Enabled = enabled;
    }

    /// <summary>
    /// A help tip still up goes with the page.
    /// </summary>
    private void ReleaseManagedResources()
    {
      if ( mWizard != null )
      {
        mWizard.ToolTip.Hide( this );
      }
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose( bool A_0 )
    {
      // Managed cleanup runs first. base.Dispose(true) sits in finally, so the base cleanup still
      // runs if hiding the tip throws.
      if ( A_0 )
      {
        try
        {
          ReleaseManagedResources();
        }
        finally
        {
          base.Dispose( true );
        }

        return;
      }

      base.Dispose( false );
    }
  }


}
