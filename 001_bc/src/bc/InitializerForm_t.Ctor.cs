using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{
	internal partial class InitializerForm_t
	{
		/// <summary>
		/// The checks of aInitializer run on the worker once the form shows (HandleFormShown),
		/// reporting each module's descriptor as they go.
		/// </summary>
		public InitializerForm_t(InitializerBase_t aInitializer)
		{
			mInitializer = aInitializer;
			InitializeComponent();
			ShowWorkingPanel();

			mWorker = new BackgroundWorker();
			mWorker.WorkerReportsProgress = true;
			mWorker.WorkerSupportsCancellation = true;
			mWorker.DoWork += new DoWorkEventHandler(InitializeModules);
			mWorker.ProgressChanged += new ProgressChangedEventHandler(HandleWorkerProgressChanged);
			mWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(HandleInitializeModulesCompleted);
		}

		/// <summary>
		/// The check handlers leave the worker first, so that a repair (HandleFixButtonClicked)
		/// runs FixModules alone. All passing closes the form with OK; fixable problems are listed
		/// with the question whether to repair them; a critical error is shown and, like a
		/// cancel, closes the form without OK. A check that threw throws here through e.Result.
		/// </summary>
		private void HandleInitializeModulesCompleted(object aSender, RunWorkerCompletedEventArgs aArgs)
		{
			mWorker.DoWork -= new DoWorkEventHandler(InitializeModules);
			mWorker.ProgressChanged -= new ProgressChangedEventHandler(HandleWorkerProgressChanged);
			mWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(HandleInitializeModulesCompleted);

			switch ((InitializerBase_t.InitializerResult_t)aArgs.Result)
			{
				case InitializerBase_t.InitializerResult_t.eSucceed:
					mProgressBar.Value = 100;
					DialogResult = DialogResult.OK;
					break;
				case InitializerBase_t.InitializerResult_t.eFixableProblem:
					mFixableList.Items.AddRange(mInitializer.GetFixableAreas().ToArray());
					ShowQuestionPanel();
					break;
				case InitializerBase_t.InitializerResult_t.eCriticalError:
					MessageBox.Show(this, mInitializer.GetCriticalError(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					DialogResult = DialogResult.Abort;
					break;
				default:
					DialogResult = DialogResult.Cancel;
					break;
			}
		}
	}
}
