/*
 * A ComboBox that edits a list of strings in place. Each item is a Tag_t: user entries followed,
 * unless the box is read-only, by an optional add entry and operation entry from
 * AddSpecialEntries. Typing only marks the text as pending, and TextFinalized commits it when the
 * list drops down, Up or Down is pressed, focus leaves or EditText is set. A commit replaces the
 * selected entry, deletes it when the text is empty, or inserts a new entry after the last user
 * entry. mSelection carries the selected index between these steps, and List converts the items to
 * and from plain strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NativeInterop
{
	internal class ListEditingComboBox_t: ComboBox
	{
		/// <summary>
		/// Item stored in the box. ToString returns the name, so the name is what the list
		/// displays. Name can be changed in place so that the special entries can be renamed, while
		/// Type is fixed at construction.
		/// </summary>
		public class Tag_t
		{
			public enum Type_t
			{
				eUser,
				eAdd,
				eOperation
			}
			
			public Tag_t( string aName, ListEditingComboBox_t.Tag_t.Type_t aType )
			{
				mName = aName;
				mType = aType;
			}
			
			public ListEditingComboBox_t.Tag_t.Type_t Type
			{
				get
				{
					return mType;
				}
			}
			
			public string Name
			{
				get
				{
					return mName;
				}
				set
				{
					mName = value;
				}
			}
			
			public override string ToString()
			{
				return mName;
			}
			
			private string mName;
			private ListEditingComboBox_t.Tag_t.Type_t mType;
		}

		// Delegates
		#region Delegates
		public delegate void EditableTextChangedHandler_t();
		public delegate void OperationSelectedHandler_t();
		public delegate void AddSelectedHandler_t();
		#endregion

		// Events
		#region Events
		public event EditableTextChangedHandler_t EditableTextChanged;
		protected void raise_EditableTextChanged()
		{
			if( EditableTextChanged != null )
			{
				EditableTextChanged();
			}
		}

		public event OperationSelectedHandler_t OperationSelected;
		protected void raise_OperationSelected()
		{
			if( OperationSelected != null )
			{
				OperationSelected();
			}
		}

		public event AddSelectedHandler_t AddSelected;
		protected void raise_AddSelected()
		{
			if( AddSelected != null )
			{
				AddSelected();
			}
		}
		#endregion

		// Construction and Finalization
		#region Construction and Finalization
		public ListEditingComboBox_t() : base()
		{
			mSelection = -1;
			mReadOnly = false;
		}
		#endregion

		// Methods
		#region Methods
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try
				{
					DoDispose();
				}
				finally
				{
					base.Dispose( disposing );
				}
			}
			else
			{
				base.Dispose( disposing );
			}
		}

		private void DoDispose()
		{
		}

		private void AddSpecialEntries()
		{
			if( mAddMessage != null )
			{
				Items.Add( new ListEditingComboBox_t.Tag_t( mAddMessage, ListEditingComboBox_t.Tag_t.Type_t.eAdd ) );
			}
			if( mOperationMessage != null )
			{
				Items.Add( new ListEditingComboBox_t.Tag_t( mOperationMessage, ListEditingComboBox_t.Tag_t.Type_t.eOperation ) );
			}
		}

		/// <summary>
		/// Empty text with a selection deletes that entry even if nothing was typed. Otherwise it
		/// acts only on a pending edit: the selected entry is swapped for a new user entry holding
		/// the text, or, with no selection and non-empty text, a new user entry is inserted and
		/// selected.
		/// </summary>
		private void TextFinalized()
		{
			Int32 Index;
			String EditedText = Text;
			if( ( mSelection != -1 ) && String.IsNullOrEmpty( EditedText ) )
			{
				Items.RemoveAt( mSelection );
				listHasChanged = true;
				mSelection = -1;
				pendingTextChange = false;
			}
			else if( pendingTextChange == true )
			{
				var EditedIndex = mSelection;
				if( EditedIndex != -1 )
				{
					Items.RemoveAt( EditedIndex );
					Items.Insert( mSelection, new ListEditingComboBox_t.Tag_t( EditedText, ListEditingComboBox_t.Tag_t.Type_t.eUser ) );
					listHasChanged = true;
					SelectedIndex = mSelection;
				}
				else if( !string.IsNullOrEmpty( EditedText ) )
				{
					// The scan goes back from the end past the special entries and inserts just
					// after the last user entry. With [a, b, <Add>, <Browse>] it visits 3 and 2,
					// stops at b (1) and inserts at 2. With only special entries, or none, Index
					// reaches -1 and the new entry goes to 0.
					ListEditingComboBox_t.Tag_t Tag = null;
					Index = Items.Count - 1;
					if( Items.Count > 0 )
					{
						Tag = Items[ Index ] as ListEditingComboBox_t.Tag_t;
					}
					while( Tag != null )
					{
						if( Tag.Type != ListEditingComboBox_t.Tag_t.Type_t.eUser )
						{
							Index--;
							if( Index > -1 )
							{
								Tag = Items[ Index ] as ListEditingComboBox_t.Tag_t;
							}
							else
							{
								Tag = null;
							}
						}
						else
						{
							break;
						}
					}
					mSelection = Index + 1;
					Items.Insert( mSelection, new ListEditingComboBox_t.Tag_t( EditedText, ListEditingComboBox_t.Tag_t.Type_t.eUser ) );
					listHasChanged = true;
					SelectedIndex = mSelection;
				}
				pendingTextChange = false;
			}

		}

		protected override void OnDropDown( EventArgs e )
		{
			TextFinalized();
			Module1.FitDropDownWidth( this );
			base.OnDropDown( e );
		}

		protected override void OnKeyDown( KeyEventArgs e )
		{
			switch( e.KeyCode )
			{
				// Up and Down move the selection, so the edit is committed against the current
				// entry first.
				case Keys.Up:
				case Keys.Down:
					TextFinalized();
					break;
				default:
					break;
			}
			
			base.OnKeyDown( e );
		}

		/// <summary>
		/// Closes the list and marks the text pending, but leaves the items unchanged until
		/// TextFinalized runs.
		/// </summary>
		protected override void OnTextUpdate( EventArgs e )
		{
			DroppedDown = false;
			pendingTextChange = true;
			raise_EditableTextChanged();
			base.OnTextUpdate( e );
		}

		protected override void OnLeave( EventArgs e )
		{
			TextFinalized();
			base.OnLeave( e );
		}

		protected override void OnSelectedIndexChanged( EventArgs e )
		{
			Int32 Selection = SelectedIndex;
			// mSelection follows every selection change, including the -1 that the operation
			// branch sets, so a later EditText inserts a new entry instead of overwriting one.
			mSelection = Selection;
			if( Selection != -1 )
			{
				ListEditingComboBox_t.Tag_t tag = SelectedItem as ListEditingComboBox_t.Tag_t;
				if( tag != null )
				{
					switch( tag.Type )
					{
						case ListEditingComboBox_t.Tag_t.Type_t.eAdd:
							// The blank user entry takes the add entry's index and pushes the add
							// entry down one. It is then selected so the user types into it.
							Items.Insert( mSelection, new ListEditingComboBox_t.Tag_t( "", Tag_t.Type_t.eUser )  );
							this.listHasChanged = true;
							SelectedIndex = mSelection;
							raise_AddSelected();
							break;
						case ListEditingComboBox_t.Tag_t.Type_t.eOperation:
							// The operation entry never stays selected. Text and selection are
							// cleared before the event, so a handler can then set EditText.
							Text = "";
							SelectedIndex = -1;
							raise_OperationSelected();
							break;
						default:
							break;
					}
				}
			}
			raise_EditableTextChanged();
			base.OnSelectedIndexChanged( e );
		}


		#endregion

		// Properties
		#region Properties
		public string AddMessage
		{
			get
			{
				return mAddMessage;
			}
			set
			{
				mAddMessage = value;
				// Renames the existing add entry, if there is one, and repaints, because the items
				// do not notice a changed name.
				foreach( object Item in Items )
				{
					ListEditingComboBox_t.Tag_t Tag = Item as ListEditingComboBox_t.Tag_t;
					if( ( Tag != null ) && ( Tag.Type == ListEditingComboBox_t.Tag_t.Type_t.eAdd ) )
					{
						Tag.Name = mAddMessage;
						break;
					}
				}
				Invalidate();
			}
		}

		public string OperationMessage
		{
			get
			{
				return mOperationMessage;
			}
			set
			{
				mOperationMessage = value;
				foreach( object Item in Items )
				{
					ListEditingComboBox_t.Tag_t Tag = Item as ListEditingComboBox_t.Tag_t;
					if( ( Tag != null ) && ( Tag.Type == ListEditingComboBox_t.Tag_t.Type_t.eOperation ) )
					{
						Tag.Name = mOperationMessage;
						break;
					}
				}
				Invalidate();
			}
		}

		public string EditText
		{
			get
			{
				return Text;
			}
			set
			{
				// Forcing a pending edit makes the value commit at once, just as typed text would.
				Text = value;
				pendingTextChange = true;
				TextFinalized();
			}
		}

		/// <summary>
		/// No code here resets this flag, and the List setter does not set it.
		/// </summary>
		public Boolean HasChanged
		{
			get
			{
				return this.listHasChanged;
			}
		}

		public IList<string> List
		{
			get
			{
				IList<string> ReturnValue = new List<string>();
				foreach( Object Obj in Items )
				{
					ListEditingComboBox_t.Tag_t Tag = Obj as ListEditingComboBox_t.Tag_t;
					if( ( Tag != null ) && ( Tag.Type == ListEditingComboBox_t.Tag_t.Type_t.eUser ) )
					{
						if( ! String.IsNullOrEmpty( Tag.Name ) )
						{
							ReturnValue.Add( Tag.Name );
						}
					}
				}
				return ReturnValue;
			}
			set
			{
				// Rebuilds every item, dropping the special entries and empty strings, and re-adds
				// the specials unless ReadOnly.
				Items.Clear();
				if( value != null )
				{
					foreach( string str in value )
					{
						if( !String.IsNullOrEmpty( str ) )
						{
							Items.Add( new ListEditingComboBox_t.Tag_t( str, ListEditingComboBox_t.Tag_t.Type_t.eUser ) );
						}
					}
				}
				
				if( Items.Count == 0 )
				{
					mSelection = -1;
					Text = String.Empty;
				}
				else if( ( mSelection == -1 ) || ( mSelection >= Items.Count ) )
				{
					// The count is taken before the specials are added, so a stale index such as 5
					// with three new entries falls back to 0.
					mSelection = 0;
				}
				SelectedIndex = mSelection;

				if( !ReadOnly )
				{
					AddSpecialEntries();
				}
				this.raise_EditableTextChanged();
			}
		}
		
		public Boolean ReadOnly
		{
			get
			{
				return this.mReadOnly;
			}
			set
			{
				this.mReadOnly = value;
				if( value )
				{
					// DropDownList stops typing. Existing special entries are not added or removed
					// here.
					DropDownStyle = ComboBoxStyle.DropDownList;
				}
				else
				{
					DropDownStyle = ComboBoxStyle.DropDown;
				}
			}
		}
		#endregion

		// Member Functions/Methods
		#region Member Functions/Methods
		public void Init()
		{
			if( !ReadOnly )
			{
				AddSpecialEntries();
			}
		}

		public Boolean ValidEntry()
		{
			return ( ( Text != null ) && ( ! String.IsNullOrEmpty( Text ) ) );
		}
		#endregion

		// Member Fields/Attributes
		#region Member Fields/Attributes
		private Boolean listHasChanged;
		private Boolean pendingTextChange;
		/// <summary>
		/// Index of the entry being edited, or -1 for none. TextFinalized uses it as the target of
		/// a replace or delete.
		/// </summary>
		private Int32 mSelection;
		private string mAddMessage;
		private string mOperationMessage;
		private Boolean mReadOnly;
		#endregion
	} // ListEditingComboBox_t
} // namespace NativeInterop
