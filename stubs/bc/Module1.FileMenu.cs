// Stand-in for the native engine's File menu dialogs (see README): the import file chooser (ChooseAndImportFiles),
// the export of the library and of the selection to GPX (ExportLibraryToGpx, ExportSelectionToGpx; a file that can't be written is
// reported in a message) and the backup's file name
// (AskBackupFileName), and whether printing may go on (tjf). Each asks with the standard file dialog over the main window.
using System.Windows.Forms;
using bc;

internal partial class Module1
{
	private const string cGpxFilter = "GPS Exchange Format (*.gpx)|*.gpx|All Files (*.*)|*.*";

	/// <summary>The files chosen are imported into the selected group through aImportController.</summary>
	internal static void ChooseAndImportFiles(MainForm_t aOwner, MainForm_t aImportController)
	{
		using (OpenFileDialog vDialog = new OpenFileDialog())
		{
			vDialog.Title = "Import";
			vDialog.Filter = cGpxFilter;
			vDialog.Multiselect = true;
			if (vDialog.ShowDialog(aOwner) == DialogResult.OK)
			{
				((ImportControllerIntf_t)aImportController).ImportFiles(vDialog.FileNames, GetSelection().SelectedDisplayGroup());
			}
		}
	}

	/// <summary>The backup's file name, or null when the user cancels.</summary>
	internal static string AskBackupFileName()
	{
		using (SaveFileDialog vDialog = new SaveFileDialog())
		{
			vDialog.Title = "Backup";
			vDialog.Filter = "Backup (*.zip)|*.zip";
			vDialog.FileName = "Backup.zip";
			return vDialog.ShowDialog(GetApplication().MainWindowHandle) == DialogResult.OK ? vDialog.FileName : null;
		}
	}

	/// <summary>The file to export to, or null when the user cancels.</summary>
	private static string AskExportFile(string aTitle, string aFileName)
	{
		using (SaveFileDialog vDialog = new SaveFileDialog())
		{
			vDialog.Title = aTitle;
			vDialog.Filter = cGpxFilter;
			vDialog.DefaultExt = "gpx";
			vDialog.FileName = aFileName;
			return vDialog.ShowDialog(GetApplication().MainWindowHandle) == DialogResult.OK ? vDialog.FileName : null;
		}
	}

	/// <summary>Export > Library: the library's waypoints, routes and tracks to a GPX file.</summary>
	internal static unsafe void ExportLibraryToGpx()
	{
		string vFile = AskExportFile("Export Library", "Library.gpx");
		if (vFile != null)
		{
			ExportTo(vFile, StoreDatabase(GetDataStore()));
		}
	}

	/// <summary>A file that can't be written is reported in a message, as Backup reports its error, and the program goes on.</summary>
	private static unsafe void ExportTo(string aFile, gdb.Database_t* aData)
	{
		try
		{
			WriteGpxDatabase(aFile, aData);
		}
		catch (System.Exception vException) when (vException is System.IO.IOException || vException is System.UnauthorizedAccessException)
		{
			MessageBox.Show(GetApplication().MainWindowHandle, vException.Message, "Export", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}

	/// <summary>Export > Selection: the selected items to a GPX file.</summary>
	internal static unsafe void ExportSelectionToGpx()
	{
		string vFile = AskExportFile("Export Selection", "Selection.gpx");
		if (vFile != null)
		{
			gdb.Database_t* vData = ConstructDatabase((gdb.Database_t*)@new(SizeOfDatabase()));
			try
			{
				GetSelection().BuildSelectionDatabase(vData);
				ExportTo(vFile, vData);
			}
			finally
			{
				DestroyDatabase(vData);
				delete(vData);
			}
		}
	}

	/// <summary>
	/// Whether the map may be printed. Nothing in the code hands the engine anything for it, and
	/// no licence, trial or purchase goes with it (the trial state is TrialVersion_t's), so
	/// printing goes on; PrintSystem_t checks the printer itself.
	/// </summary>
	internal static bool tjf()
	{
		return true;
	}
}
