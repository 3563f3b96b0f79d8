/*
 * A dialog for choosing either an existing list from a combo box or a new list named in a text
 * box. Clicking or typing in either option's controls checks that option's radio button. Checking
 * the new list option moves focus to its text box.
 */
namespace bc
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	internal partial class ListSelectionDialog_t : BaseAppForm_t
	{
		private IContainer components;
		private Label mDescription;
		private RadioButton mExistingListButton;
		private Label mExistingListLabel;
		private ComboBox mExistingListCombo;
		private RadioButton mNewListButton;
		private TextBox mNewListTextBox;
		private Button mOKButton;
		private Button mCancelButton;
		private ListFolderTag_t mDestinationFolder;
		private DisplayGroup_t mDisplayGroup;

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				try
				{
					this.ReleaseResources();
				}
				finally
				{
					base.Dispose(A_0);
				}
			}
			else
			{
				base.Dispose(A_0);
			}
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ListSelectionDialog_t));
			this.mCancelButton = new Button();
			this.mOKButton = new Button();
			this.mExistingListButton = new RadioButton();
			this.mNewListButton = new RadioButton();
			this.mDescription = new Label();
			this.mExistingListCombo = new ComboBox();
			this.mNewListTextBox = new TextBox();
			this.mExistingListLabel = new Label();
			TableLayoutPanel panel = new TableLayoutPanel();
			TableLayoutPanel panel2 = new TableLayoutPanel();
			TableLayoutPanel panel3 = new TableLayoutPanel();
			Label label = new Label();
			panel.SuspendLayout();
			panel2.SuspendLayout();
			panel3.SuspendLayout();
			base.SuspendLayout();
			resources.ApplyResources(panel, "theTableLayoutPanel");
			panel.BackColor = SystemColors.Window;
			panel.Controls.Add(panel2, 0, 1);
			panel.Controls.Add(panel3, 0, 0);
			panel.Name = "theTableLayoutPanel";
			resources.ApplyResources(panel2, "theButtonLayout");
			panel2.BackColor = SystemColors.Control;
			panel2.Controls.Add(this.mCancelButton, 2, 0);
			panel2.Controls.Add(this.mOKButton, 1, 0);
			panel2.Name = "theButtonLayout";
			resources.ApplyResources(this.mCancelButton, "mCancelButton");
			this.mCancelButton.DialogResult = DialogResult.Cancel;
			this.mCancelButton.Name = "mCancelButton";
			resources.ApplyResources(this.mOKButton, "mOKButton");
			this.mOKButton.Name = "mOKButton";
			this.mOKButton.Click += new EventHandler(this.HandleOKButtonClick);
			resources.ApplyResources(panel3, "theInnerLayout");
			panel3.Controls.Add(this.mExistingListButton, 1, 1);
			panel3.Controls.Add(this.mNewListButton, 1, 3);
			panel3.Controls.Add(this.mDescription, 0, 0);
			panel3.Controls.Add(this.mExistingListCombo, 2, 2);
			panel3.Controls.Add(this.mNewListTextBox, 2, 4);
			panel3.Controls.Add(this.mExistingListLabel, 2, 1);
			panel3.Controls.Add(label, 2, 3);
			panel3.Name = "theInnerLayout";
			resources.ApplyResources(this.mExistingListButton, "mExistingListButton");
			this.mExistingListButton.Name = "mExistingListButton";
			this.mExistingListButton.TabStop = true;
			this.mExistingListButton.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.mNewListButton, "mNewListButton");
			this.mNewListButton.Name = "mNewListButton";
			this.mNewListButton.TabStop = true;
			this.mNewListButton.UseVisualStyleBackColor = true;
			this.mNewListButton.CheckedChanged += new EventHandler(this.HandleNewListButtonCheckedChanged);
			resources.ApplyResources(this.mDescription, "mDescription");
			panel3.SetColumnSpan(this.mDescription, 3);
			this.mDescription.Name = "mDescription";
			this.mExistingListCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.mExistingListCombo.FormattingEnabled = true;
			resources.ApplyResources(this.mExistingListCombo, "mExistingListCombo");
			this.mExistingListCombo.Name = "mExistingListCombo";
			this.mExistingListCombo.Click += new EventHandler(this.HandleExistingListOptionClick);
			resources.ApplyResources(this.mNewListTextBox, "mNewListTextBox");
			this.mNewListTextBox.Name = "mNewListTextBox";
			this.mNewListTextBox.TextChanged += new EventHandler(this.HandleNewListOptionClick);
			this.mNewListTextBox.Click += new EventHandler(this.HandleNewListOptionClick);
			resources.ApplyResources(this.mExistingListLabel, "mExistingListLabel");
			this.mExistingListLabel.Name = "mExistingListLabel";
			this.mExistingListLabel.Click += new EventHandler(this.HandleExistingListOptionClick);
			resources.ApplyResources(label, "theNewListLabel");
			label.Name = "theNewListLabel";
			label.Click += new EventHandler(this.HandleNewListOptionClick);
			this.AcceptButton = this.mOKButton;
			resources.ApplyResources(this, "$this");
			base.Controls.Add(panel);
			base.Name = "ListSelectionDialog_t";
			panel.ResumeLayout(false);
			panel.PerformLayout();
			panel2.ResumeLayout(false);
			panel2.PerformLayout();
			panel3.ResumeLayout(false);
			panel3.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private void HandleNewListButtonCheckedChanged(object sender, EventArgs e)
		{
			// Clicking the text box checks the button, and since the box already has focus, no
			// refocus follows.
			if (this.mNewListButton.Checked && !this.mNewListTextBox.ContainsFocus)
			{
				this.mNewListTextBox.Focus();
			}
		}

		private void HandleExistingListOptionClick(object sender, EventArgs e)
		{
			this.mExistingListButton.Checked = true;
		}

		/// <summary>
		/// TextChanged also lands here, so typing a name selects the new list option.
		/// </summary>
		private void HandleNewListOptionClick(object sender, EventArgs e)
		{
			this.mNewListButton.Checked = true;
		}

		public DisplayGroup_t DisplayGroup
		{
			get
			{
				return this.mDisplayGroup;
			}
		}
	}
}
