using System.Windows.Forms;

namespace NativeInterop
{
	/// <summary>
	/// Summary description for InputBox_t.
	/// </summary>
	internal partial class InputBox_t : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button mOK;
		private System.Windows.Forms.Button mCancel;
		private System.Windows.Forms.Label mPrompt;
		private System.Windows.Forms.TextBox mResult;

		public InputBox_t( Form aOwner )
		{
			// A failed InitializeComponent disposes the form before the exception leaves the
			// constructor.
			bool bSuccess = false;
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				Owner = aOwner;

				bSuccess = true;
			}
			finally
			{
				if (!bSuccess)
				{
					base.Dispose( true );
				}
			}
		}

		public string Title
		{
			set
			{
				Text = value;
			}
		}
		public string Prompt
		{
			set
			{
				mPrompt.Text = value;
			}
		}
		public string ReturnValue
		{
			get
			{
				return	mResult.Text;
			}
		}
		public string DefaultResponse	// The default response for the text box
		{
			set
			{
				mResult.Text = value;
				// The default is selected so that typing replaces it.
				mResult.SelectAll();
			}
		}
	}
}
