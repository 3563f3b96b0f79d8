/*
 * A balloon panel with a text label above a row of action buttons, in a one-column, two-row table.
 * The constructors replace the designer text, optionally set its alignment, and dispose the panel
 * if setup fails. Callers reach the buttons through ActionButtons and can wrap changes in
 * SuspendButtonLayout and ResumeButtonLayout.
 */
using System.Windows.Forms;
using NativeInterop;
using cli = Cli.Infrastructure;
using Standard;
using gdi;
using System.Drawing;

namespace bc
{
    internal class TextBalloonPanel_t : UserControl
    {
        private TableLayoutPanel mLayout;
        private Label mText;
        private BalloonPropertyActions_t mActionButtons;

        public TextBalloonPanel_t(string aItemText, ContentAlignment aAlignment)
        {
            bool flag = false;
            try
            {
                InitializeComponent();
                mText.Text = aItemText;
                mText.TextAlign = aAlignment;
                // The flag is set only after all steps succeed; any exception disposes the panel
                // in the finally block and keeps propagating.
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        public TextBalloonPanel_t(string aItemText)
        {
            bool flag = false;
            try
            {
                InitializeComponent();
                mText.Text = aItemText;
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        public void SuspendButtonLayout()
        {
            // Suspends the buttons, the table and the panel; ResumeButtonLayout resumes all three
            // in the same order, so the two calls should come in pairs.
            this.mActionButtons.SuspendLayout();
            this.mLayout.SuspendLayout();
            this.SuspendLayout();
        }

        public void ResumeButtonLayout()
        {
            this.mActionButtons.ResumeLayout();
            this.mLayout.ResumeLayout();
            this.ResumeLayout();
        }

        public BalloonPropertyActions_t ActionButtons
        {
            get
            {
                return this.mActionButtons;
            }
        }

        private void InitializeComponent()
        {
            this.mLayout = new TableLayoutPanel();
            this.mText = new Label();
            this.mActionButtons = new BalloonPropertyActions_t();
            this.mLayout.SuspendLayout();
            this.SuspendLayout();
            this.mLayout.AutoSize = true;
            this.mLayout.ColumnCount = 1;
            this.mLayout.ColumnStyles.Add(new ColumnStyle());
            this.mLayout.Controls.Add(this.mText, 0, 0);
            this.mLayout.Controls.Add(this.mActionButtons, 0, 1);
            this.mLayout.Location = new System.Drawing.Point(3, 0);
            this.mLayout.Margin = new Padding(0);
            this.mLayout.Name = "mLayout";
            this.mLayout.RowCount = 2;
            this.mLayout.RowStyles.Add(new RowStyle());
            this.mLayout.RowStyles.Add(new RowStyle());
            this.mLayout.Size = new System.Drawing.Size(135, 17);
            this.mLayout.TabIndex = 1;
            this.mText.AutoSize = true;
            this.mText.Location = new System.Drawing.Point(3, 0);
            this.mText.Name = "mText";
            this.mText.Padding = new Padding(2);
            this.mText.Size = new System.Drawing.Size(129, 17);
            this.mText.TabIndex = 0;
            this.mText.Text = "##Name and Address##";
            this.mText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mText.UseMnemonic = false;
            this.mActionButtons.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.mActionButtons.AutoSize = true;
            this.mActionButtons.Location = new System.Drawing.Point(135, 17);
            this.mActionButtons.Margin = new Padding(0);
            this.mActionButtons.Name = "mActionButtons";
            this.mActionButtons.Size = new System.Drawing.Size(0, 0);
            this.mActionButtons.TabIndex = 8;
            this.AutoSize = true;
            this.Controls.Add(this.mLayout);
            this.Margin = new Padding(0);
            this.Name = "TextBalloonPanel_t";
            this.Size = new System.Drawing.Size(138, 17);
            this.mLayout.ResumeLayout(false);
            this.mLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
