namespace bc
{
	/// <summary>
	/// A device or file that carries maps (memory cards, MTP storage, map files): listed with
	/// the devices, but never shown as a place for user data. The lists drop one whose maps are
	/// all filtered out (ProductFiltered).
	/// </summary>
	internal abstract class MapDevice_t : Device_t
	{
		public override Device_t.Class_t Class
		{
			get { return Device_t.Class_t.eMap; }
		}

		public bool ProductFiltered
		{
			get { return mProductFiltered; }
		}

		/// <summary>
		/// The card install found another product on the device: the lists show it again.
		/// </summary>
		public void NewProductAvailableForDisplay()
		{
			Module1.GetDisplayGroupManager().UpdateDisplayGroup(this);
		}

		public void UpdateDisplayItemName()
		{
			Module1.GetDisplayGroupManager().UpdateDisplayGroup(this);
		}

		/// <summary>
		/// All the device's products are filtered out, so the lists drop it.
		/// </summary>
		public void SetFiltered()
		{
			mProductFiltered = true;
			Module1.GetDisplayGroupManager().UpdateDisplayGroup(this);
		}

		/// <summary>
		/// The install of the device's products ended well: the progress finishes and can no
		/// longer be aborted.
		/// </summary>
		public void CleanupAfterProductSuccess()
		{
			ClearAbortObject();
			if (ProgressControl != null)
			{
				ProgressControl.Finish = true;
			}
		}

		/// <summary>
		/// The install failed; the progress keeps the error that OnInstallError put in it.
		/// </summary>
		public void CleanupAfterProductError()
		{
			ClearAbortObject();
		}

		protected bool mProductFiltered;
	}
}
