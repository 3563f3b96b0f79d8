/*
 * A fixed-border dialog that asks for a database name and a location. InitializeComponent wires
 * the location button to HandleDatabaseLocationClicked and the OK button to HandleOkClicked. It
 * also sets AcceptButton and CancelButton so that Enter and Escape map to OK and Cancel, and gives
 * both buttons the matching DialogResult.
 */
namespace bc {
    partial class ChooseDatabaseDialog_t : BaseAppForm_t {
        private System.ComponentModel.IContainer components__ = null;
        private System.Windows.Forms.Label m_switchLabel;
        private System.Windows.Forms.Label m_databaseNameLabel;
        private System.Windows.Forms.TextBox m_databaseNameTextbox;
        private System.Windows.Forms.Label m_databaseLocationLabel;
        private System.Windows.Forms.TextBox m_databaseLocationTextBox;
        private System.Windows.Forms.Button m_databaseLocationButton;
        private System.Windows.Forms.Button m_okButton;
        private System.Windows.Forms.Button m_cancelButton;

        private string m_lastName;
        #region Windows Form Designer generated code

        /// <summary>
        /// Reads the text box live, so it returns whatever is typed at the moment of the call,
        /// including an empty string.
        /// </summary>
        public string DatabaseName {
            get {
                return m_databaseNameTextbox.Text;
            }
        }

        public string DatabaseLocation {
            get {
                return m_databaseLocationTextBox.Text;
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing) {
            // When disposing, components__ goes first if it is set and base.Dispose follows in a
            // finally; the finalizer path calls only the base class.
            if (disposing) {
                try {
                   if (this.components__!=null) {
                     ((System.IDisposable)(this.components__)).Dispose();
                   }

                } finally {
                    base.Dispose(disposing);
                }
            } else {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseDatabaseDialog_t));
            this.m_databaseLocationButton = new System.Windows.Forms.Button();
            this.m_databaseNameLabel = new System.Windows.Forms.Label();
            this.m_databaseNameTextbox = new System.Windows.Forms.TextBox();
            this.m_databaseLocationTextBox = new System.Windows.Forms.TextBox();
            this.m_databaseLocationLabel = new System.Windows.Forms.Label();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_databaseLocationButton
            // 
            resources.ApplyResources(this.m_databaseLocationButton, "mDatabaseLocationButton");
            this.m_databaseLocationButton.Name = "mDatabaseLocationButton";
            this.m_databaseLocationButton.UseVisualStyleBackColor = true;
            this.m_databaseLocationButton.Click += new System.EventHandler(this.HandleDatabaseLocationClicked);
            // 
            // m_databaseNameLabel
            // 
            resources.ApplyResources(this.m_databaseNameLabel, "mDatabaseNameLabel");
            this.m_databaseNameLabel.Name = "mDatabaseNameLabel";
            // 
            // m_databaseNameTextbox
            // 
            resources.ApplyResources(this.m_databaseNameTextbox, "mDatabaseNameTextbox");
            this.m_databaseNameTextbox.Name = "mDatabaseNameTextbox";
            // 
            // m_databaseLocationTextBox
            // 
            resources.ApplyResources(this.m_databaseLocationTextBox, "mDatabaseLocationTextBox");
            this.m_databaseLocationTextBox.Name = "mDatabaseLocationTextBox";
            // 
            // m_databaseLocationLabel
            // 
            resources.ApplyResources(this.m_databaseLocationLabel, "mDatabaseLocationLabel");
            this.m_databaseLocationLabel.Name = "mDatabaseLocationLabel";
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.m_cancelButton, "mCancelButton");
            this.m_cancelButton.Name = "mCancelButton";
            this.m_cancelButton.UseVisualStyleBackColor = true;
            // 
            // m_okButton
            // 
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.m_okButton, "mOkButton");
            this.m_okButton.Name = "mOkButton";
            this.m_okButton.UseVisualStyleBackColor = true;
            this.m_okButton.Click += new System.EventHandler(this.HandleOkClicked);
            // 
            // ChooseDatabaseDialog_t
            // 
            this.AcceptButton = this.m_okButton;
            this.CancelButton = this.m_cancelButton;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_databaseLocationLabel);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_databaseLocationTextBox);
            this.Controls.Add(this.m_databaseNameTextbox);
            this.Controls.Add(this.m_databaseNameLabel);
            this.Controls.Add(this.m_databaseLocationButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ChooseDatabaseDialog_t";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
