/*
 * Combo box entry for a DataDevice_t that shows the device's Name as its text.
 */
using bc;

namespace bo
{
   class ComboBoxItem_t
   {
   public DataDevice_t mDataDevice;
   public ComboBoxItem_t(DataDevice_t aDataDevice)
   {
   mDataDevice = aDataDevice;
   }
   public override string ToString()
   {
   return mDataDevice.Name;
   }
   }
}
