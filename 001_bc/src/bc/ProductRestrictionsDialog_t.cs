/*
 * A fixed-size dialog that names a product and lists its restrictions. The constructor reads the
 * id and the name from the native product record and puts the name into the explanation text
 * loaded from resources. It then copies the strings from Module1.GetProductRestrictions into a
 * list box. OK is the accept button.
 */
using System.ComponentModel;
using System.Windows.Forms;
using cli = Cli.Infrastructure;
using bc;
using Standard;
using System.Drawing;

namespace bc
{
    internal partial class ProductRestrictionsDialog_t : BaseAppForm_t
    {
        private uint mProductId;

        private IContainer components;
        private TableLayoutPanel mTableLayoutPanel;
        private Label mExplanation;
        private Button mOK;
        private ListBox mRestrictionsList;
        private Button mCancel;

        public unsafe ProductRestrictionsDialog_t(Form aOwner, tdb.Product_t* aProduct)
            : base(aOwner) 
        {
            // Get product ID
            this.mProductId = (uint)(*(int*)((byte*)aProduct + 168));

            bool disposeDialog = false;

            try
            {
                InitializeComponent();

                string productName = Module1.ToManagedStringOrNull((NativeString*)((byte*)aProduct + 180));

                // Insert product name in explanation
                mExplanation.Text = string.Format(mExplanation.Text, productName);

                // Initialise the list of restrictions
                AddProductRestrictions(aProduct);
                // Set only after every step has succeeded; otherwise the finally block disposes
                // the partly built form and the exception keeps propagating.
                disposeDialog = true;
            }
            finally
            {
                if (!disposeDialog)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Lists what the product may not be used for, as the product states it.
        /// </summary>
        private unsafe void AddProductRestrictions(tdb.Product_t* aProduct)
        {
            System.Collections.Generic.List<string> restrictions = new System.Collections.Generic.List<string>();
            // Restrictions are collected into a managed list first; an empty list leaves the list
            // box empty.
            Module1.GetProductRestrictions(aProduct, restrictions);
            foreach (string restriction in restrictions)
            {
                mRestrictionsList.Items.Add(restriction);
            }
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                try
                {
				    // InitializeComponent never creates components, so it may be null here.
				    if (components != null) 
				    {
					    components.Dispose();
				    }
                }
                finally
                {
		            // Base disposal runs even if disposing the components throws.
		            base.Dispose(disposing);
                }
			}
			else
			{
				base.Dispose(disposing);
			}
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductRestrictionsDialog_t));
            this.mExplanation = new System.Windows.Forms.Label();
            this.mOK = new System.Windows.Forms.Button();
            this.mRestrictionsList = new System.Windows.Forms.ListBox();
            this.mTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mExplanation
            // 
            resources.ApplyResources(this.mExplanation, "mExplanation");
            this.mExplanation.MaximumSize = new System.Drawing.Size(325, 0);
            this.mExplanation.Name = "mExplanation";
            // 
            // mOK
            // 
            resources.ApplyResources(this.mOK, "mOK");
            this.mOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOK.Name = "mOK";
            this.mOK.UseVisualStyleBackColor = true;
            // 
            // mRestrictionsList
            // 
            resources.ApplyResources(this.mRestrictionsList, "mRestrictionsList");
            this.mRestrictionsList.FormattingEnabled = true;
            this.mRestrictionsList.Name = "mRestrictionsList";
            this.mRestrictionsList.TabStop = false;
            // 
            // mTableLayoutPanel
            // 
            resources.ApplyResources(this.mTableLayoutPanel, "mTableLayoutPanel");
            this.mTableLayoutPanel.Controls.Add(this.mExplanation, 0, 0);
            this.mTableLayoutPanel.Controls.Add(this.mOK, 0, 2);
            this.mTableLayoutPanel.Controls.Add(this.mRestrictionsList, 0, 1);
            this.mTableLayoutPanel.Name = "mTableLayoutPanel";
            // 
            // ProductRestrictionsDialog_t
            // 
            this.AcceptButton = this.mOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mTableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ProductRestrictionsDialog_t";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.mTableLayoutPanel.ResumeLayout(false);
            this.mTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
    }
}
