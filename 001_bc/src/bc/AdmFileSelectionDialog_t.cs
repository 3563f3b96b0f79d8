/*
 * Dialog that lets the user either pick an existing list from a drop-down or type a name for a new
 * one, chosen through two radio buttons. Clicking the combo box or the existing-list label selects
 * the existing option. Clicking or typing in the text box, or clicking its label, selects the new
 * option. Selecting the new option moves focus to the text box. Setting DefaultName pre-fills the
 * name and switches to the new-list option.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using NativeInterop;

namespace bc
{
	internal partial class AdmFileSelectionDialog_t: BaseAppForm_t
	{
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		#region private data members

        private Label mDescription;
        private RadioButton mExistingListButton;
        private Label mExistingListLabel;
        private ComboBox mExistingListCombo;
        private RadioButton mNewListButton;
        private TextBox mNewListTextBox;
        /// <summary>
        /// No DialogResult is set on this button, so closing after OK rests with
        /// HandleOKButtonClick.
        /// </summary>
        private Button mOKButton;
        private Button mCancelButton;

        GroupTag_t mParent; 
        DisplayGroup_t mDisplayGroup;

        string mDefaultName;
		#endregion
        #region accessor methods
        public DisplayGroup_t DisplayGroup
        {
            get
            {
                return mDisplayGroup;
            }
        }
        /// <summary>
        /// Assigning Text also fires TextChanged, which already checks the new-list button. The
        /// explicit assignments keep the state right either way, and the radio button's
        /// CheckedChanged handler moves focus to the text box.
        /// </summary>
        public string DefaultName
        {
            set
            {
                mDefaultName = value;
                mNewListTextBox.Text = value;
                mNewListButton.Checked = true;
                mExistingListButton.Checked = false;
                mNewListTextBox.Focus();
            }
            get
            {
                return mDefaultName;
            }
        }
        #endregion
        #region initialization and configuration
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.TableLayoutPanel theTableLayoutPanel;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdmFileSelectionDialog_t));
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mOKButton = new System.Windows.Forms.Button();
            this.mExistingListButton = new System.Windows.Forms.RadioButton();
            this.mNewListButton = new System.Windows.Forms.RadioButton();
            this.mDescription = new System.Windows.Forms.Label();
            this.mExistingListCombo = new System.Windows.Forms.ComboBox();
            this.mNewListTextBox = new System.Windows.Forms.TextBox();
            this.mExistingListLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.TableLayoutPanel theButtonLayout;
            System.Windows.Forms.Label theNewListLabel;
            System.Windows.Forms.TableLayoutPanel theInnerLayout;
            theTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            theButtonLayout = new System.Windows.Forms.TableLayoutPanel();
            theNewListLabel = new System.Windows.Forms.Label();
            theInnerLayout = new System.Windows.Forms.TableLayoutPanel();
            theTableLayoutPanel.SuspendLayout();
            theButtonLayout.SuspendLayout();
            theInnerLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theTableLayoutPanel
            // 
            resources.ApplyResources(theTableLayoutPanel, "theTableLayoutPanel");
            theTableLayoutPanel.BackColor = System.Drawing.SystemColors.Window;
            theTableLayoutPanel.Controls.Add(theButtonLayout, 0, 1);
            theTableLayoutPanel.Controls.Add(theInnerLayout, 0, 0);
            theTableLayoutPanel.Name = "theTableLayoutPanel";
            // 
            // theButtonLayout
            // 
            resources.ApplyResources(theButtonLayout, "theButtonLayout");
            theButtonLayout.BackColor = System.Drawing.SystemColors.Control;
            theButtonLayout.Controls.Add(this.mCancelButton, 2, 0);
            theButtonLayout.Controls.Add(this.mOKButton, 1, 0);
            theButtonLayout.Name = "theButtonLayout";
            // 
            // mCancelButton
            // 
            resources.ApplyResources(this.mCancelButton, "mCancelButton");
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Name = "mCancelButton";
            // 
            // mOKButton
            // 
            resources.ApplyResources(this.mOKButton, "mOKButton");
            this.mOKButton.Name = "mOKButton";
            this.mOKButton.Click += new System.EventHandler(this.HandleOKButtonClick);
            // 
            // theInnerLayout
            // 
            resources.ApplyResources(theInnerLayout, "theInnerLayout");
            theInnerLayout.Controls.Add(this.mExistingListButton, 1, 1);
            theInnerLayout.Controls.Add(this.mNewListButton, 1, 3);
            theInnerLayout.Controls.Add(this.mDescription, 0, 0);
            theInnerLayout.Controls.Add(this.mExistingListCombo, 2, 2);
            theInnerLayout.Controls.Add(this.mNewListTextBox, 2, 4);
            theInnerLayout.Controls.Add(this.mExistingListLabel, 2, 1);
            theInnerLayout.Controls.Add(theNewListLabel, 2, 3);
            theInnerLayout.Name = "theInnerLayout";
            // 
            // mExistingListButton
            // 
            resources.ApplyResources(this.mExistingListButton, "mExistingListButton");
            this.mExistingListButton.Name = "mExistingListButton";
            this.mExistingListButton.TabStop = true;
            this.mExistingListButton.UseVisualStyleBackColor = true;
            // 
            // mNewListButton
            // 
            resources.ApplyResources(this.mNewListButton, "mNewListButton");
            this.mNewListButton.Name = "mNewListButton";
            this.mNewListButton.TabStop = true;
            this.mNewListButton.UseVisualStyleBackColor = true;
            this.mNewListButton.CheckedChanged += new System.EventHandler(this.HandleNewListButtonCheckedChanged);
            // 
            // mDescription
            // 
            resources.ApplyResources(this.mDescription, "mDescription");
            theInnerLayout.SetColumnSpan(this.mDescription, 3);
            this.mDescription.Name = "mDescription";
            // 
            // mExistingListCombo
            // 
            this.mExistingListCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mExistingListCombo.FormattingEnabled = true;
            resources.ApplyResources(this.mExistingListCombo, "mExistingListCombo");
            this.mExistingListCombo.Name = "mExistingListCombo";
            this.mExistingListCombo.Click += new System.EventHandler(this.HandleExistingListOptionClick);
            // 
            // mNewListTextBox
            // 
            resources.ApplyResources(this.mNewListTextBox, "mNewListTextBox");
            this.mNewListTextBox.Name = "mNewListTextBox";
            this.mNewListTextBox.TextChanged += new System.EventHandler(this.HandleNewListOptionClick);
            this.mNewListTextBox.Click += new System.EventHandler(this.HandleNewListOptionClick);
            // 
            // mExistingListLabel
            // 
            resources.ApplyResources(this.mExistingListLabel, "mExistingListLabel");
            this.mExistingListLabel.Name = "mExistingListLabel";
            this.mExistingListLabel.Click += new System.EventHandler(this.HandleExistingListOptionClick);
            // 
            // theNewListLabel
            // 
            resources.ApplyResources(theNewListLabel, "theNewListLabel");
            theNewListLabel.Name = "theNewListLabel";
            theNewListLabel.Click += new System.EventHandler(this.HandleNewListOptionClick);
            // 
            // AdmFileSelectionDialog_t
            // 
            this.AcceptButton = this.mOKButton;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(theTableLayoutPanel);
            this.Name = "AdmFileSelectionDialog_t";
            theTableLayoutPanel.ResumeLayout(false);
            theTableLayoutPanel.PerformLayout();
            theButtonLayout.ResumeLayout(false);
            theButtonLayout.PerformLayout();
            theInnerLayout.ResumeLayout(false);
            theInnerLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region callbacks
        /// <summary>
        /// CheckedChanged fires on both check and uncheck, so only the checked case acts. The focus
        /// test avoids refocusing while the user is typing, since typing raises TextChanged, which
        /// checks this button.
        /// </summary>
        private void HandleNewListButtonCheckedChanged(object sender, System.EventArgs e)
        {
            if (mNewListButton.Checked)
            {
                if (!mNewListTextBox.ContainsFocus)
                {
                    mNewListTextBox.Focus();
                }
            }
        }
        /// <summary>
        /// Wired to both the combo box and the existing-list label.
        /// </summary>
        private void HandleExistingListOptionClick(object sender, System.EventArgs e)
        {
            mExistingListButton.Checked = true;
        }
        /// <summary>
        /// Wired to the text box's Click and TextChanged and to the new-list label, so entering
        /// text alone selects the new option.
        /// </summary>
        private void HandleNewListOptionClick(object sender, System.EventArgs e)
        {
            mNewListButton.Checked = true;
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }
        #endregion
	}
}
