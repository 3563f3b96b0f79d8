using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Security;

namespace bc
{
	internal partial class PrintSystem_t : IDisposable
	{
		/// <summary>
		/// The print setup controller reads the printer's settings, so it is made once the printer
		/// has been checked; Print and PrintController share this one instance.
		/// </summary>
		private PrintSetupController_t mPrintSetupController;

		private PrintSetupController_t SetupController
		{
			get { return mPrintSetupController ?? (mPrintSetupController = new PrintSetupController_t()); }
		}

		public PrintSystem_t()
		{
		}

		public unsafe void Print(Geometry.Box_t* aBoundingBox)
		{
			// Print setup opens only when ValidateAndReport returns true.
			if (Module1.ValidateAndReport())
			{
				// Set before Open so print setup starts on this area.
				SetupController.MapController.BoundingBox = aBoundingBox;
				SetupController.Open();
			}
		}

		public void Print()
		{
			if (Module1.ValidateAndReport())
			{
				// Keeps whatever bounding box an earlier call set.
				SetupController.Open();
			}
		}

		public PrintController_t PrintController
		{
			get { return SetupController.PrintController; }
		}

		private void ReleaseResources()
		{
			IDisposable controller = mPrintSetupController as IDisposable;
			if (controller != null)
			{
				controller.Dispose();
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseResources();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
