/*
 * Options dialog that shows one OptionPanel_t at a time beside a column of category buttons, with
 * OK and Cancel closing it. AddPanel registers each panel and its button under the panel's Text,
 * and it needs the layouts that InitializeComponent creates. SwitchPanel hides the old panel,
 * shows the new one, recolors both buttons and updates the description label. mSelectedKey holds
 * the visible panel's Text, and the static mPreviousSelectedKey carries the last clicked category
 * to later dialogs.
 */
namespace bc
{
    using BaseCamp;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    internal partial class OptionsForm_t : BaseAppForm_t
    {
        private ApplicationOptions_t mOptions;
        private Dictionary<string, Button> mOptionButtons;
        private Dictionary<string, OptionPanel_t> mOptionPanels;
        /// <summary>
        /// Empty until the first AddPanel, which selects that first panel.
        /// </summary>
        private string mSelectedKey;
        /// <summary>
        /// Static, so a category clicked in one dialog is selected again when a later dialog adds a
        /// panel with that Text.
        /// </summary>
        private static string mPreviousSelectedKey;
        private TableLayoutPanel mMainTable;
        private TableLayoutPanel mButtonsTable;
        private Button mOKButton;
        private Button mCancelButton;
        private FlowLayoutPanel mCategoriesLayout;
        private TableLayoutPanel mPanelLayout;
        private TableLayoutPanel mBannerLayout;
        private TableLayoutPanel mPanelDescriptionLayout;
        private Label mPanelDescription;
        private PictureBox mBannerLogo;
        private Panel mOptionsContainerPanel;
        private Container components;

        /// <summary>
        /// Panel Text keys both dictionaries, so a second panel with the same Text makes
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        public string AddPanel(OptionPanel_t aOptionPanel)
        {
            this.mOptionPanels.Add(aOptionPanel.Text, aOptionPanel);
            this.mOptionsContainerPanel.Controls.Add(aOptionPanel);
            aOptionPanel.Visible = false;
            Button button = new Button();
            button.AutoSize = true;
            button.FlatAppearance.BorderSize = 0;
            button.FlatStyle = FlatStyle.Flat;
            button.Font = new Font(this.Font.Name, 9f, this.Font.Style);
            button.Image = aOptionPanel.Icon;
            button.Location = new Point(3, 3);
            button.Name = "theButton";
            button.Size = new Size(0x7f, 0x37);
            button.TabIndex = 0;
            button.Text = aOptionPanel.Text;
            button.TextImageRelation = TextImageRelation.ImageAboveText;
            button.UseVisualStyleBackColor = true;
            button.Click += new EventHandler(this.HandleSelectionChange);
            button.MouseEnter += new EventHandler(this.HandleButtonMouseEnter);
            button.MouseLeave += new EventHandler(this.HandleButtonMouseLeave);
            this.mOptionButtons.Add(aOptionPanel.Text, button);
            this.mCategoriesLayout.Controls.Add(button);
            // Every category button is widened to the widest one so the column lines up. For
            // example, buttons 80 and 120 wide both become 120.
            int maxWidth = 0;
            foreach (Button button2 in this.mCategoriesLayout.Controls)
            {
                maxWidth = Math.Max(maxWidth, button2.Width);
            }
            foreach (Button button3 in this.mCategoriesLayout.Controls)
            {
                Size size = button3.Size;
                size.Width = maxWidth;
                button3.Size = size;
            }
            // The first panel added becomes the selection. SwitchPanel with old and new both set
            // to it hides and then shows that same panel.
            if (string.IsNullOrEmpty(this.mSelectedKey))
            {
                string str = button.Text;
                this.mSelectedKey = str;
                this.SwitchPanel(str, str);
            }
            // If this is the category picked in an earlier dialog, switch to it, so that choice
            // wins over the first-panel default.
            if (button.Text.Equals(mPreviousSelectedKey))
            {
                this.SwitchPanel(this.mSelectedKey, mPreviousSelectedKey);
            }
            return aOptionPanel.Text;
        }

        private void DisposeComponents()
        {
            Container container = this.components;
            if (container != null)
            {
                container.Dispose();
            }
        }

        /// <summary>
        /// OK and Cancel carry DialogResult values and serve as the form's accept and cancel
        /// buttons, so Enter and Escape close the dialog with that result.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OptionsForm_t));
            this.mMainTable = new TableLayoutPanel();
            this.mPanelLayout = new TableLayoutPanel();
            this.mBannerLayout = new TableLayoutPanel();
            this.mPanelDescriptionLayout = new TableLayoutPanel();
            this.mPanelDescription = new Label();
            this.mBannerLogo = new PictureBox();
            this.mOptionsContainerPanel = new Panel();
            this.mButtonsTable = new TableLayoutPanel();
            this.mOKButton = new Button();
            this.mCancelButton = new Button();
            this.mCategoriesLayout = new FlowLayoutPanel();
            this.mMainTable.SuspendLayout();
            this.mPanelLayout.SuspendLayout();
            this.mBannerLayout.SuspendLayout();
            this.mPanelDescriptionLayout.SuspendLayout();
            ((ISupportInitialize)this.mBannerLogo).BeginInit();
            this.mButtonsTable.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.mMainTable, "mMainTable");
            this.mMainTable.Controls.Add(this.mPanelLayout, 1, 0);
            this.mMainTable.Controls.Add(this.mButtonsTable, 1, 1);
            this.mMainTable.Controls.Add(this.mCategoriesLayout, 0, 0);
            this.mMainTable.Name = "mMainTable";
            this.mPanelLayout.BackColor = SystemColors.Window;
            resources.ApplyResources(this.mPanelLayout, "mPanelLayout");
            this.mPanelLayout.Controls.Add(this.mBannerLayout, 0, 0);
            this.mPanelLayout.Controls.Add(this.mOptionsContainerPanel, 0, 1);
            this.mPanelLayout.Name = "mPanelLayout";
            resources.ApplyResources(this.mBannerLayout, "mBannerLayout");
            this.mBannerLayout.Controls.Add(this.mPanelDescriptionLayout, 0, 0);
            this.mBannerLayout.Controls.Add(this.mBannerLogo, 1, 0);
            this.mBannerLayout.Name = "mBannerLayout";
            resources.ApplyResources(this.mPanelDescriptionLayout, "mPanelDescriptionLayout");
            this.mPanelDescriptionLayout.Controls.Add(this.mPanelDescription, 0, 0);
            this.mPanelDescriptionLayout.Name = "mPanelDescriptionLayout";
            resources.ApplyResources(this.mPanelDescription, "mPanelDescription");
            this.mPanelDescription.BackColor = Color.Transparent;
            this.mPanelDescription.ForeColor = Color.DarkRed;
            this.mPanelDescription.Name = "mPanelDescription";
            resources.ApplyResources(this.mBannerLogo, "mBannerLogo");
            this.mBannerLogo.Name = "mBannerLogo";
            this.mBannerLogo.TabStop = false;
            resources.ApplyResources(this.mOptionsContainerPanel, "mOptionsContainerPanel");
            this.mOptionsContainerPanel.BackColor = SystemColors.Window;
            this.mOptionsContainerPanel.Name = "mOptionsContainerPanel";
            resources.ApplyResources(this.mButtonsTable, "mButtonsTable");
            this.mButtonsTable.CausesValidation = false;
            this.mButtonsTable.Controls.Add(this.mOKButton, 0, 0);
            this.mButtonsTable.Controls.Add(this.mCancelButton, 1, 0);
            this.mButtonsTable.Name = "mButtonsTable";
            resources.ApplyResources(this.mOKButton, "mOKButton");
            this.mOKButton.DialogResult = DialogResult.OK;
            this.mOKButton.MinimumSize = new Size(0x4b, 0x17);
            this.mOKButton.Name = "mOKButton";
            this.mOKButton.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.mCancelButton, "mCancelButton");
            this.mCancelButton.CausesValidation = false;
            this.mCancelButton.DialogResult = DialogResult.Cancel;
            this.mCancelButton.MinimumSize = new Size(0x4b, 0x17);
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.mCategoriesLayout, "mCategoriesLayout");
            this.mCategoriesLayout.BackColor = SystemColors.Window;
            this.mCategoriesLayout.BorderStyle = BorderStyle.FixedSingle;
            this.mCategoriesLayout.Name = "mCategoriesLayout";
            base.AcceptButton = this.mOKButton;
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.mCancelButton;
            base.Controls.Add(this.mMainTable);
            base.Name = "OptionsForm_t";
            base.FormClosing += new FormClosingEventHandler(this.HandleFormClosing);
            this.mMainTable.ResumeLayout(false);
            this.mMainTable.PerformLayout();
            this.mPanelLayout.ResumeLayout(false);
            this.mBannerLayout.ResumeLayout(false);
            this.mPanelDescriptionLayout.ResumeLayout(false);
            this.mPanelDescriptionLayout.PerformLayout();
            ((ISupportInitialize)this.mBannerLogo).EndInit();
            this.mButtonsTable.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Hovering any button except the selected one swaps the flat look for the standard one.
        /// The selected button keeps the colors that SwitchPanel gave it.
        /// </summary>
        private void HandleButtonMouseEnter(object sender, EventArgs e)
        {
            if ((sender != null) && (sender != this.mOptionButtons[this.mSelectedKey]))
            {
                ((Button)sender).FlatStyle = FlatStyle.Standard;
                ((Button)sender).UseVisualStyleBackColor = true;
            }
        }

        /// <summary>
        /// SwitchPanel also calls this to flatten the newly selected button before coloring it.
        /// </summary>
        private void HandleButtonMouseLeave(object sender, EventArgs e)
        {
            if (sender != null)
            {
                ((Button)sender).FlatStyle = FlatStyle.Flat;
                ((Button)sender).UseVisualStyleBackColor = false;
            }
        }

        /// <summary>
        /// Clicking the current category does nothing. Any other click switches panels and is
        /// remembered for the next dialog.
        /// </summary>
        private void HandleSelectionChange(object sender, EventArgs e)
        {
            if (sender != null)
            {
                string text = ((Button)sender).Text;
                if (!this.mSelectedKey.Equals(text))
                {
                    this.SwitchPanel(this.mSelectedKey, text);
                    mPreviousSelectedKey = text;
                }
            }
        }

        /// <summary>
        /// The finally block makes base.Dispose(true) run even if disposing the components
        /// container throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Both keys must already be in mOptionButtons and mOptionPanels, or the dictionary indexer
        /// throws KeyNotFoundException. The old button returns to white with black text, and the
        /// new one gets MenuHighlight with white text. The old panel is hidden before the new one
        /// is shown, so when both keys are equal the panel stays visible.
        /// </summary>
        private void SwitchPanel(string aOldIndex, string aNewIndex)
        {
            Color white = Color.White;
            this.mOptionButtons[aOldIndex].BackColor = white;
            white = Color.Black;
            this.mOptionButtons[aOldIndex].ForeColor = white;
            this.HandleButtonMouseLeave(this.mOptionButtons[aNewIndex], new EventArgs());
            white = SystemColors.MenuHighlight;
            this.mOptionButtons[aNewIndex].BackColor = white;
            white = Color.White;
            this.mOptionButtons[aNewIndex].ForeColor = white;
            this.mOptionPanels[aOldIndex].Visible = false;
            this.mOptionPanels[aNewIndex].Visible = true;
            this.mPanelDescription.Text = this.mOptionPanels[aNewIndex].Description;
            this.mSelectedKey = aNewIndex;
        }

        /// <summary>
        /// Write-only: sets the background behind the description label, while LogoImage fills the
        /// picture box beside it.
        /// </summary>
        public Image BannerImage
        {
            set
            {
                this.mPanelDescriptionLayout.BackgroundImage = value;
            }
        }

        public Image LogoImage
        {
            set
            {
                this.mBannerLogo.Image = value;
            }
        }
    }
}
