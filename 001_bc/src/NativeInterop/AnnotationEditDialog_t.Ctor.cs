using System;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
	partial class AnnotationEditDialog_t
	{
		/// <summary>
		/// The annotation's text, name and position boxes, as designed; Save waits for a text.
		/// </summary>
		public AnnotationEditDialog_t()
		{
			InitializeComponent();
			HandleAnnotationTextBoxTextChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// The name and position boxes are bound once the position is given (the caller sets it
		/// after making the dialog): the name is checked as a waypoint's, and the position shows
		/// and is read in the current coordinate format, a typed one becoming Position.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			mNameBinding = new Binding("Text", this, "AnnotationName", true, DataSourceUpdateMode.OnValidation);
			mNameBinding.Parse += Singleton_t<UserDataNamingConverter_t>.Instance.HandleWptNameParse;
			mNameTextbox.DataBindings.Add(mNameBinding);
			mPositionBinding = new Binding("Text", this, "Position", true, DataSourceUpdateMode.OnValidation);
			mPositionBinding.Format += Singleton_t<DataBindingConverter_t>.Instance.HandlePositionFormat;
			mPositionBinding.Parse += Singleton_t<DataBindingConverter_t>.Instance.HandlePositionParse;
			mPositionTextBox.DataBindings.Add(mPositionBinding);
			base.OnLoad(e);
		}
	}
}
