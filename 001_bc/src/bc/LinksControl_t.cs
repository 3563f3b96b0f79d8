/*
 * A two-column panel that pairs a ListEditingComboBox_t of links with an Open button. Edits in the
 * box enable the button when the text is non-empty and raise LinksChanged. The browse entry fills
 * the box from a file dialog. Files or URL strings dropped on the panel replace the list, or in
 * add mode go in front of the existing links. ReadOnly blocks drops and typing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace bc
{
	internal partial class LinksControl_t : TableLayoutPanel
	{
		// Constants
		#region Constants
		private enum LinksMode_t
		{
			eAdd,
			eReplace,
		}
		#endregion

		// Events
		#region Events
		public event EventHandler LinksChanged;
		protected void raise_LinksChanged( object value0, EventArgs value1 )
		{
			if( LinksChanged != null )
			{
				LinksChanged( value0, value1 );
			}
		}
		#endregion

		// Construction and Finalization
		#region Construction and Finalization
		public LinksControl_t()
			: base()
		{
			this.mReadOnly = false;
			Boolean DisposeObject = true;
			
			try
			{
				// If setup throws, the finally block disposes the half-built control. The flag is
				// cleared only after every step succeeds.
				InitializeComponent();
				// Init must follow InitializeComponent, which sets the add and browse messages, so
				// that the special entries get those names.
				this.mLinks.Init();
				this.mLinks.EditableTextChanged += HandleLinkChanged;
				this.mLinks.OperationSelected += HandleLinkBrowse;
				this.mLinks.AddSelected += HandleAddSelected;
				
				DisposeObject = false;
			}
			finally
			{
				if( DisposeObject )
				{
					base.Dispose( true );
				}
			}
		}
		#endregion

		// Methods
		#region Methods
		
		#region Dispose
		protected override void Dispose( Boolean aBool )
		{
			if( aBool )
			{
				try
				{
					DoDispose();
				}
				finally
				{
					base.Dispose( aBool );
				}
			}
			else
			{
				base.Dispose( aBool );
			}
		}

		private void DoDispose()
		{
			if( components != null )
			{
				components.Dispose();
			}
		}
		#endregion

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mLinks = new NativeInterop.ListEditingComboBox_t();
			this.mOpenLink = new Button();
			this.mToolTip = new ToolTip( this.components );
			this.SuspendLayout();
			// 
			// mLinks
			// 
			this.mLinks.Dock = DockStyle.Fill;
			this.mLinks.AddMessage = "<Add link>";
			this.mLinks.OperationMessage = "<Browse...>";
			this.mLinks.Name = "mLinks";
			this.mLinks.TextChanged += new EventHandler( HandleTextChanged );
			// 
			// mOpenLink
			// 
			this.mOpenLink.AutoSize = true;
			this.mOpenLink.Enabled = false;
			this.mOpenLink.Name = "mOpenLink";
			this.mOpenLink.Text = "Open";
			this.mOpenLink.UseVisualStyleBackColor = true;
			this.mOpenLink.Click += new EventHandler( HandleOpenLinkClicked );
			this.mToolTip.SetToolTip( this.mOpenLink, "Open the link" );
			// 
			// LinksControl_t
			// 
			this.AllowDrop = true;
			this.AutoSize = true;
			this.ColumnCount = 2;
			this.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 100F ) );
			this.ColumnStyles.Add( new ColumnStyle( SizeType.AutoSize ) );
			this.RowCount = 1;
			this.RowStyles.Add( new RowStyle( SizeType.AutoSize ) );
			this.Controls.Add( this.mLinks, 0, 0 );
			this.Controls.Add( this.mOpenLink, 1, 0 );
			this.Name = "LinksControl_t";
			this.DragEnter += new DragEventHandler( HandleDragEnter );
			this.DragDrop += new DragEventHandler( HandleDragDrop );
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		/// <summary>
		/// After the add entry is chosen, dropped links are added in front of the list instead of
		/// replacing it.
		/// </summary>
		private void AddMode()
		{
			mMode = LinksMode_t.eAdd;
		}

		/// <summary>
		/// The browse entry picks a file whose path becomes the edited link.
		/// </summary>
		private void HandleLinkBrowse()
		{
			using( OpenFileDialog Dialog = new OpenFileDialog() )
			{
				if( Dialog.ShowDialog( FindForm() ) == DialogResult.OK )
				{
					this.mLinks.EditText = Dialog.FileName;
				}
			}
		}

		protected void OnLinksChanged( EventArgs aArgs )
		{
			raise_LinksChanged( this, aArgs );
		}

		private void HandleAddSelected()
		{
			if( mMode == LinksMode_t.eReplace )
			{
				AddMode();
			}
		}

		/// <summary>
		/// Runs on every text or selection change in the box.
		/// </summary>
		private void HandleLinkChanged()
		{			
			this.mOpenLink.Enabled = this.mLinks.ValidEntry();
			OnLinksChanged( EventArgs.Empty );
		}

		private void HandleOpenLinkClicked( object sender, EventArgs e )
		{
			// A link that Module1.OpenLink reports as not opened turns the box tomato-coloured.
			// The next text change resets the colour through HandleTextChanged.
			Boolean Opened = Module1.OpenLink( mLinks.EditText );
			if( !Opened )
			{
				Color notfound = Color.FromKnownColor(KnownColor.Tomato);
				this.mLinks.BackColor = notfound;
			}
		}

		private void HandleTextChanged( object sender, EventArgs e )
		{
			this.mLinks.ResetBackColor();
		}

		private void HandleDragEnter( Object aSender, DragEventArgs aArgs )
		{
			// Accepts a drag only for dropped files or a string that Module1.ValidateURL accepts.
			// Otherwise the effect is left as it came.
			if( !this.mReadOnly )
			{
				if( aArgs.Data.GetDataPresent( DataFormats.FileDrop ) )
				{
					aArgs.Effect = DragDropEffects.Link;
				}
				else if( aArgs.Data.GetDataPresent( DataFormats.StringFormat ) )
				{
					String Value = (String)aArgs.Data.GetData( DataFormats.StringFormat );
					Uri Url = Module1.ValidateURL( Value );
					if( Url != null )
					{
						aArgs.Effect = DragDropEffects.Link;
					}
				}
			}
		}

		private void HandleDragDrop( Object aSender, DragEventArgs aArgs )
		{
			List<string> NewValues = new List<string>();
			// Collects every dropped path, or one validated URL. A file URL keeps the dragged text
			// unchanged, and any other URL is stored as Uri.ToString gives it.
			if( aArgs.Data.GetDataPresent( DataFormats.FileDrop ) )
			{
				string[] Files = (string[])aArgs.Data.GetData( DataFormats.FileDrop );
				foreach( string File in Files )
				{
					NewValues.Add( File );
				}
			}
			else if( aArgs.Data.GetDataPresent( DataFormats.StringFormat ) )
			{
				String Value = (String)aArgs.Data.GetData( DataFormats.StringFormat );
				Uri Url = Module1.ValidateURL( Value );
				if( Url != null )
				{
					if( Url.IsFile )
					{
						NewValues.Add( Value );
					}
					else
					{
						NewValues.Add( Url.ToString() );
					}
				}
			}
			if( NewValues.Count > 0 )
			{
				// In add mode, the field's default, the existing links follow the dropped ones.
				// The List setter then re-adds the special entries.
				if( mMode == LinksMode_t.eAdd )
				{
					foreach( string str in mLinks.List )
					{
						NewValues.Add( str );
					}
				}
				this.mLinks.List = NewValues;
				OnLinksChanged( EventArgs.Empty );
			}
		}
		#endregion

		// Properties
		#region Properties
		public Boolean ReadOnly
		{
			get
			{
				return this.mReadOnly;
			}
			set
			{
				if( this.mReadOnly != value )
				{
					this.mReadOnly = value;
					this.mLinks.ReadOnly = value;
				}
			}
		}

		public IList<string> Links
		{
			get
			{
				return this.mLinks.List;
			}
			set
			{
				this.mLinks.List = value;
				OnLinksChanged( EventArgs.Empty );
			}
		}
		#endregion

		// Member Fields/Attributes
		#region Member Fields/Attributes
		private System.ComponentModel.IContainer components;
		private NativeInterop.ListEditingComboBox_t mLinks;
		private Button mOpenLink;
		private ToolTip mToolTip;
		private Boolean mReadOnly;
		/// <summary>
		/// Starts as eAdd, the enum's first value.
		/// </summary>
		private LinksMode_t mMode;
		#endregion
	} // LinksControl_t
} // namespace bc
