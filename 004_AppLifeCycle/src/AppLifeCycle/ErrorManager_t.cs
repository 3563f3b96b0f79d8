using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using Dorleren;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace AppLifeCycle
{
  /// <summary>
  /// This is the complement to the native ErrorManager class.
  /// </summary>
  unsafe partial class ErrorManager_t : IDisposable
  {
    /// <summary>
    /// This lock guards only the first creation of the singleton in Instance.
    /// </summary>
    private static readonly object mSyncLock = new object();
    private static ErrorManager_t mInstance = null;
    #region Data Members

    /// <summary>
    /// Null providers are never added, so this list can be walked without null checks.
    /// </summary>
    private List<ErrorTextProviderIntf_t> mTextProviders = new List<ErrorTextProviderIntf_t>();
    private List<string> mAdditionalData = new List<string>();
    /// <summary>
    /// This starts as an empty string rather than null, so LastErrorIdentifier always returns a
    /// non-null value.
    /// </summary>
    private string mLastErrorIdentifier = String.Empty;
    private string mLogFilePath;
    /// <summary>
    /// Description, name and path of each file added to the log.
    /// </summary>
    private List<string[]> mLogFiles = new List<string[]>();
    private bool mHasFatalError;

    #endregion

    #region Properties

    /// <summary>
    /// Double-checked creation, as in SoftwareUpdateManager_t.Instance. The private constructor
    /// makes this the only way to get an instance.
    /// </summary>
    public static ErrorManager_t Instance
    {
      get
      {
        if (mInstance == null)
        {
          lock (mSyncLock)
          {
            if (mInstance == null)
            {
              mInstance = new ErrorManager_t();
            }
          }
        }
        return mInstance;
      }
    }

    public static bool InstanceExists
    {
      get
      {
        return (mInstance != null);
      }
    }

    #endregion

    #region ErrorManager_t Creation
    private ErrorManager_t()
    {
    }

    private void Destroy()
    {
    }

    /// <summary>
    /// Called by .NET when the object is to be locked down, typically at program termination.
    /// </summary>
    /// <param name="aNormalDestruction">
    /// Most of the time this param will be true, however if the spurious editor calls the shutdown callback
    /// instead process termination occurs we should not touch any managed objects.  In that case this param
    /// will be false.
    /// </param>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool aNormalDestruction)
    {
    }
    #endregion
    
    #region IDisposable Members

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    #endregion
    
    #region Public interface, wraps native calls

    public void ReportErrorLog()
    {
      DisplayErrorAndReportLog();
    }

    /// <summary>
    /// A null provider is ignored without error. The same provider added twice is stored twice.
    /// </summary>
    public void AddErrorTextProvider(ErrorTextProviderIntf_t aTextProvider)
    {
      if (aTextProvider != null)
      {
        mTextProviders.Add(aTextProvider);
      }
    }

    /// <summary>
    /// Null and empty strings are dropped. Duplicates are kept, in the order they were reported.
    /// </summary>
    public void ReportAdditionalData(string aData)
    {
      if (!String.IsNullOrEmpty(aData))
      {
        mAdditionalData.Add(aData);
      }
    }

    public string LastErrorIdentifier()
    {
      return mLastErrorIdentifier;
    }

    public string LogFilePath()
    {
      if (mLogFilePath == null)
      {
        string aFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Application.ProductName);
        Directory.CreateDirectory(aFolder);
        mLogFilePath = Path.Combine(aFolder, "ErrorLog.txt");
      }
      return mLogFilePath;
    }

    public void LogError()
    {
      LogFatalError(Environment.StackTrace);
    }

    public void LogError(Exception aException)
    {
      LogFatalError(aException.ToString());
    }

    public void LogError(sbyte* aFileName, UInt16 aLineNumber, sbyte* aWhat, string aDumpFilePath)
    {
      LogFatalError(Location(aFileName, aLineNumber) + new string(aWhat) + Environment.NewLine + "Dump file: " + aDumpFilePath);
    }

    public void LogError(sbyte* aFileName, UInt16 aLineNumber, sbyte* aWhat)
    {
      LogFatalError(Location(aFileName, aLineNumber) + new string(aWhat));
    }

    /// <summary>
    /// The first word of the structured exception is its exception code.
    /// </summary>
    public void LogError(sbyte* aFileName, UInt16 aLineNumber, win.StructuredException_t* aException)
    {
      LogFatalError(Location(aFileName, aLineNumber) + String.Format("structured exception 0x{0:X8}", *(uint*)aException));
    }

    public void LogError(@base.except.Exception_t* aException)
    {
      LogFatalError(ExceptionText(aException));
    }

    public void LogNonFatalError(@base.except.Exception_t* aException, sbyte* aFileName, UInt16 aLineNumber)
    {
      WriteEntry("Non-fatal error", Location(aFileName, aLineNumber) + ExceptionText(aException));
    }

    public void LogNonFatalError(string aDescription, sbyte* aFileName, UInt16 aLineNumber)
    {
      WriteEntry("Non-fatal error", Location(aFileName, aLineNumber) + aDescription);
    }

    public void LogNonFatalError(Exception aException, string aDescription)
    {
      WriteEntry("Non-fatal error", aDescription + Environment.NewLine + aException);
    }

    public void LogNonFatalError(Exception aException, sbyte* aFileName, UInt16 aLineNumber)
    {
      WriteEntry("Non-fatal error", Location(aFileName, aLineNumber) + aException);
    }

    /// <summary>
    /// The file's text goes into every report written after this call.
    /// </summary>
    public void AddFileToLog(string aDescription, string aLogFileName, string aLogFilePath)
    {
      mLogFiles.Add(new string[] { aDescription, aLogFileName, aLogFilePath });
      File.AppendAllText(LogFilePath(), String.Format("Added file {0}: {1} ({2}){3}", aDescription, aLogFileName, aLogFilePath, Environment.NewLine));
    }

    /// <summary>
    /// After a fatal error: shuts the services down, then lets the user report the error. False
    /// when no fatal error was logged.
    /// </summary>
    public bool DisplayErrorAndReportLog()
    {
      if (!mHasFatalError)
      {
        return false;
      }
      try
      {
        Module1.SystemShutdown();
      }
      catch (Exception aException)
      {
        WriteEntry("Non-fatal error", "Shutdown failed" + Environment.NewLine + aException);
      }
      using (ErrorSubmissionController_t aController = new ErrorSubmissionController_t())
      {
        aController.SubmitError();
      }
      return true;
    }

    public void ReportLogWithoutDisplay()
    {
      Dorleren.ErrorReportServer_t.Submit(WriteReport(), String.Empty, String.Empty);
    }

    /// <summary>
    /// The windows that provide error text are closing, so they are no longer asked.
    /// </summary>
    public void Shutdown()
    {
      mTextProviders.Clear();
    }

    /// <summary>
    /// Writes the report beside the log: the log followed by the text of each added file.
    /// </summary>
    internal string WriteReport()
    {
      string aReportPath = Path.Combine(Path.GetDirectoryName(LogFilePath()), "ErrorReport.txt");
      StringBuilder aReport = new StringBuilder(File.Exists(LogFilePath()) ? File.ReadAllText(LogFilePath()) : String.Empty);
      foreach (string[] aFile in mLogFiles)
      {
        aReport.AppendFormat("--- {0}: {1}", aFile[0], aFile[1]).AppendLine();
        aReport.AppendLine(File.Exists(aFile[2]) ? File.ReadAllText(aFile[2]) : "(missing) " + aFile[2]);
      }
      File.WriteAllText(aReportPath, aReport.ToString());
      return aReportPath;
    }

    internal bool ReportAppFault(string aReportPath)
    {
      if (mHasFatalError)
      {
        File.AppendAllText(aReportPath, "Application fault: " + mLastErrorIdentifier + Environment.NewLine);
      }
      return mHasFatalError;
    }

    private void LogFatalError(string aText)
    {
      mHasFatalError = true;
      WriteEntry("Error", aText);
    }

    /// <summary>
    /// Appends one entry, with the text of each provider and the additional data, under a new
    /// identifier.
    /// </summary>
    private void WriteEntry(string aKind, string aText)
    {
      mLastErrorIdentifier = Guid.NewGuid().ToString("N");
      StringBuilder aEntry = new StringBuilder();
      aEntry.AppendFormat("[{0:yyyy-MM-dd HH:mm:ss}] {1} {2}", DateTime.Now, aKind, mLastErrorIdentifier).AppendLine();
      aEntry.AppendLine(aText);
      foreach (ErrorTextProviderIntf_t aProvider in mTextProviders)
      {
        aEntry.AppendLine(aProvider.GetErrorText());
      }
      foreach (string aData in mAdditionalData)
      {
        aEntry.AppendLine(aData);
      }
      File.AppendAllText(LogFilePath(), aEntry.AppendLine().ToString());
    }

    private static string Location(sbyte* aFileName, UInt16 aLineNumber)
    {
      return String.Format("{0}({1}): ", new string(aFileName), aLineNumber);
    }

    /// <summary>
    /// File (narrow) and line, then the message and the text at offset 88.
    /// </summary>
    private static string ExceptionText(@base.except.Exception_t* aException)
    {
      std.bd* aFile = Module1.GetExceptionFile(aException);
      return String.Format("{0}({1}): {2} {3}", Module1.ToManagedString(aFile), Module1.GetExceptionLine(aException),
        Module1.ToManagedString(Module1.GetExceptionMessage((@base.except.ExceptionBase_t*)aException)), Module1.ToManagedString(Module1.bia(aException)));
    }

    #endregion


  }
}
