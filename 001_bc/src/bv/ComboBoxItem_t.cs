/*
 * Wraps a data device so a combo box lists it by its Name.
 */
namespace bv
{
	class ComboBoxItem_t
	{
		public bc.DataDevice_t mDataDevice;


		public ComboBoxItem_t(bc.DataDevice_t aDataDevice)
		{
			this.mDataDevice = aDataDevice;
		}

		public override string ToString()
		{
			return mDataDevice.Name;
		}
	}
}
