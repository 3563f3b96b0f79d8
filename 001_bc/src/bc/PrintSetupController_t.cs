using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Print setup: the job's properties, the map shown and printed (PrintMapController_t), its
	/// layout over the pages and the controller that prints. Open shows the setup form; page and
	/// printer setup change the layout and raise PageLayoutChanged.
	/// </summary>
	internal class PrintSetupController_t : IDisposable
	{
		public delegate void EventHandler_t();

		/// <summary>Map pixels per inch of the printed map.</summary>
		private const float mcMapPixelsPerInch = 100f;

		private readonly PrintProperties_t mProperties = new PrintProperties_t();
		private readonly PrintMapController_t mMapController = new PrintMapController_t();
		private readonly PrintMapLayout_t mMapLayout;
		private readonly PrintController_t mPrintController;

		public event EventHandler_t PageLayoutChanged;

		public PrintSetupController_t()
		{
			mMapLayout = new PrintMapLayout_t(mProperties);
			mPrintController = new PrintController_t(mProperties, mMapLayout);
			mMapController.MapChanged += HandleMapChanged;
			UpdateMapSize();
		}

		public PrintMapController_t MapController
		{
			get { return mMapController; }
		}

		public PrintMapLayout_t MapLayout
		{
			get { return mMapLayout; }
		}

		public PrintController_t PrintController
		{
			get { return mPrintController; }
		}

		public PrintProperties_t Properties
		{
			get { return mProperties; }
		}

		public string PrinterName
		{
			get { return mProperties.PrinterSettings.PrinterName; }
		}

		public void Open()
		{
			using (PrintSetupForm_t vForm = new PrintSetupForm_t(Module1.GetApplication().MainWindowHandle, this))
			{
				vForm.ShowDialog();
			}
		}

		/// <summary>The largest size with the printed map's proportions that fits in aSize.</summary>
		public SizeF CalculateScaledMapAreaSize(Size aSize)
		{
			SizeF vArea = mMapLayout.MapAreaSize;
			return Module1.FitSizeToRatio(new SizeF(aSize), vArea.Width / vArea.Height);
		}

		/// <summary>Pans by a drag of aDelta on a view of aViewSize showing the whole map.</summary>
		public void PanMainMap(Size aDelta, Size aViewSize)
		{
			Size vMapSize = mMapController.MapSize;
			mMapController.PanMap(new Size(aDelta.Width * vMapSize.Width / Math.Max(1, aViewSize.Width), aDelta.Height * vMapSize.Height / Math.Max(1, aViewSize.Height)));
		}

		public void ChangePageSetup()
		{
			using (PrintPageSetupForm_t vForm = new PrintPageSetupForm_t(Module1.GetApplication().MainWindowHandle, this))
			{
				if (vForm.ShowDialog() == DialogResult.OK)
				{
					mProperties.Save();
					OnPageLayoutChanged();
				}
			}
		}

		public void ChangePrinterSettings()
		{
			using (PrintDialog vDialog = new PrintDialog())
			{
				vDialog.PrinterSettings = mProperties.PrinterSettings;
				if (vDialog.ShowDialog(Module1.GetApplication().MainWindowHandle) == DialogResult.OK)
				{
					mProperties.PrinterSettings = vDialog.PrinterSettings;
					OnPageLayoutChanged();
				}
			}
		}

		public void Print()
		{
			mPrintController.Print();
		}

		public bool PrintPreview()
		{
			return mPrintController.PrintPreview();
		}

		private void UpdateMapSize()
		{
			SizeF vArea = mMapLayout.MapAreaSize;
			mMapController.MapSize = new Size((int)(vArea.Width * mcMapPixelsPerInch), (int)(vArea.Height * mcMapPixelsPerInch));
		}

		private void HandleMapChanged()
		{
			mMapLayout.MapImage = mMapController.CreateMapBitmap();
		}

		private void OnPageLayoutChanged()
		{
			UpdateMapSize();
			mMapLayout.Refresh();
			EventHandler_t vHandler = PageLayoutChanged;
			if (vHandler != null)
			{
				vHandler();
			}
		}

		public void Dispose()
		{
			mMapController.MapChanged -= HandleMapChanged;
			mMapLayout.Dispose();
			mMapController.Dispose();
		}
	}
}
