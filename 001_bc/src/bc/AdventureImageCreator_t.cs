using System.Collections.Generic;
using System.ComponentModel;

namespace bc
{
	/// <summary>
	/// Makes the image files of an adventure's media points away from the user interface thread
	/// and tells its listener, on that thread, when they are ready.
	/// </summary>
	internal class AdventureImageCreator_t : System.IDisposable
	{
		public delegate void AdventureImageCreatorHandler_t();

		public event AdventureImageCreatorHandler_t AdventureImagesCreated;

		private readonly BackgroundWorker mWorker;
		private IList<string> mImageFiles;

		public AdventureImageCreator_t()
		{
			mImageFiles = new List<string>();
			mWorker = new BackgroundWorker();
			mWorker.DoWork += HandleDoWork;
			mWorker.RunWorkerCompleted += HandleWorkCompleted;
		}

		/// <summary>
		/// The files made for the last media list, in the list's order.
		/// </summary>
		public IList<string> ImageFiles
		{
			get { return mImageFiles; }
		}

		/// <summary>
		/// Starts making the files of the media points; a list handed in while one is being made
		/// is ignored.
		/// </summary>
		public unsafe void Create(Standard.MediaPointList* aMediaPoints)
		{
			if (!mWorker.IsBusy)
			{
				mWorker.RunWorkerAsync((System.IntPtr)aMediaPoints);
			}
		}

		private unsafe void HandleDoWork(object aSender, DoWorkEventArgs aArgs)
		{
			aArgs.Result = Module1.CreateMediaPointImageFiles((Standard.MediaPointList*)(System.IntPtr)aArgs.Argument);
		}

		private void HandleWorkCompleted(object aSender, RunWorkerCompletedEventArgs aArgs)
		{
			if (aArgs.Error != null || aArgs.Cancelled)
			{
				return;
			}
			mImageFiles = (IList<string>)aArgs.Result ?? new List<string>();
			AdventureImageCreatorHandler_t vHandler = AdventureImagesCreated;
			if (vHandler != null)
			{
				vHandler();
			}
		}

		public void Dispose()
		{
			mWorker.DoWork -= HandleDoWork;
			mWorker.RunWorkerCompleted -= HandleWorkCompleted;
			mWorker.Dispose();
		}
	}
}
