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
		/// Creates the print setup controller up front; Print and PrintController share this one
		/// instance.
		/// </summary>
		private PrintSetupController_t mPrintSetupController = new PrintSetupController_t();

		public PrintSystem_t()
		{
		}

		public unsafe void Print(Geometry.Box_t* aBoundingBox)
		{
			// Print setup opens only when ValidateAndReport returns true.
			if (Module1.ValidateAndReport())
			{
				// Set before Open so print setup starts on this area.
				mPrintSetupController.MapController.BoundingBox = aBoundingBox;
				mPrintSetupController.Open();
			}
		}

		public void Print()
		{
			if (Module1.ValidateAndReport())
			{
				// Keeps whatever bounding box an earlier call set.
				mPrintSetupController.Open();
			}
		}

		public PrintController_t PrintController
		{
			get { return mPrintSetupController.PrintController; }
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
