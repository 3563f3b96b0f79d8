/*
 * Shows a fixed-size question dialog with a system question icon, a message, release notes
 * rendered as HTML in a WebBrowser, and OK and Cancel buttons. The caller reads the answer from
 * DialogResult: OK from the OK button and Cancel from the Cancel button. Enter presses OK through
 * AcceptButton. The constructor builds the controls first and fills them afterwards, so the
 * caller's texts replace any values loaded from resources.
 */
using System.Windows.Forms;
using bc;

namespace bc
   {
   internal class SoftwareUpdateDialog_t : BaseAppForm_t
      {
      private TableLayoutPanel mMainTable;
      private PictureBox mIcon;
      private Label mLabel;
      private WebBrowser mChangeLog;
      private TableLayoutPanel mButtonsTable;
      private Button mOkButton;
      private Button mCancelButton;

      /// <summary>
      /// Asks with aText whether to install the update whose release notes the change log shows.
      /// </summary>
      public SoftwareUpdateDialog_t ( string aText , string aReleaseNotes )
         {
         // InitializeComponent must run first: it creates the controls that the next three lines
         // fill in.
         InitializeComponent ();
         // ToBitmap turns the system question icon into an image the picture box can show.
         mIcon . Image = System . Drawing . SystemIcons . Question . ToBitmap ();
         mLabel . Text = aText;
         // DocumentText loads aReleaseNotes as an HTML document, so markup in the notes is
         // rendered rather than shown as plain text.
         mChangeLog . DocumentText = aReleaseNotes;
         }

      private void DisposeManagedResources ()
         {
         }

      /// <summary>
      /// The main table puts the icon in column 0. In column 1 it holds the message in row 0, the
      /// change log in row 1 and the button table in row 2; the button table holds OK and then
      /// Cancel in one row.
      /// </summary>
      private void InitializeComponent ()
         {
         System . ComponentModel . ComponentResourceManager resources = new System . ComponentModel . ComponentResourceManager ( typeof ( SoftwareUpdateDialog_t ) );
         mMainTable          = new TableLayoutPanel ();
         mIcon               = new PictureBox ();
         mLabel              = new Label();
         mButtonsTable       = new TableLayoutPanel();
         mOkButton           = new Button();
         mCancelButton       = new Button();
         mChangeLog          = new WebBrowser () ;
         mMainTable . SuspendLayout ();
         ( (System.ComponentModel.ISupportInitialize) ( mIcon ) ).BeginInit ();
         mButtonsTable . SuspendLayout ();
         SuspendLayout ();
         resources . ApplyResources ( mMainTable , "mMainTable" );
         mMainTable . Controls . Add ( mIcon , 0 , 0 );
         mMainTable . Controls . Add ( mLabel , 1 , 0 );
         mMainTable . Controls . Add ( mButtonsTable , 1 , 2 );
         mMainTable . Controls . Add ( mChangeLog , 1 , 1 ) ;
         mMainTable . Name = "mMainTable";
         resources . ApplyResources ( mIcon , "mIcon" );
         mIcon . Name = "mIcon";
         mIcon . TabStop = false;
         resources . ApplyResources ( mLabel , "mLabel" );
         mLabel . Name = "mLabel";
         resources . ApplyResources ( mButtonsTable , "mButtonsTable" );
         mButtonsTable . Controls . Add ( mOkButton , 0 , 0 );
         mButtonsTable . Controls . Add ( mCancelButton , 1 , 0 );
         mButtonsTable . Name = "mButtonsTable";
         resources . ApplyResources ( mOkButton , "mOkButton" );
         mOkButton . DialogResult = System . Windows . Forms . DialogResult . OK;
         mOkButton . Name = "mOkButton";
         mOkButton . UseVisualStyleBackColor = true;
         resources . ApplyResources ( mCancelButton , "mCancelButton" );
         mCancelButton . DialogResult = System . Windows . Forms . DialogResult . Cancel;
         mCancelButton . Name = "mCancelButton";
         mCancelButton . UseVisualStyleBackColor = true;
         resources . ApplyResources ( mChangeLog , "mChangeLog" );
         mChangeLog . Name = "mChangeLog" ;
         AcceptButton = mOkButton;
         resources . ApplyResources ( this , "$this" );
         AutoScaleMode = System . Windows . Forms . AutoScaleMode . Font;
         Controls . Add ( mMainTable );
         // FixedDialog keeps the user from resizing the dialog.
         FormBorderStyle = System . Windows . Forms . FormBorderStyle . FixedDialog;
         Name = "SoftwareUpdateDialog_t";
         mMainTable . ResumeLayout ( false );
         mMainTable . PerformLayout ();
         ( (System.ComponentModel.ISupportInitialize) ( mIcon ) ).EndInit ();
         mButtonsTable . ResumeLayout ( false );
         mButtonsTable . PerformLayout ();
         ResumeLayout ( false );
         PerformLayout ();
         }

      /// <summary>
      /// The finally makes sure the base form is disposed even if DisposeManagedResources throws.
      /// </summary>
      protected override void Dispose ( bool aDisposing )
         {
         if ( aDisposing )
            {
            try
               {
               DisposeManagedResources () ;
               }
            finally
               {
               base . Dispose ( true ) ;
               }
            }
         else
            base . Dispose ( false ) ;
         }
      }
   }
