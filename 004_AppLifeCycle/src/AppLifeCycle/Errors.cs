/*
 * A static front end for logging: each method fetches the manager from Module1.ErrorManager() on
 * every call and passes its arguments on unchanged, while Startup and Shutdown call Module1's
 * system routines directly. The LogError overloads record fatal errors and the LogNonFatalError
 * overloads record entries that do not count as fatal. DisplayErrorAndReportLog and ReportErrorLog
 * then act on whatever was logged before them.
 */
using System;
using System.Windows.Forms;
using Dorleren;
using System.Runtime.CompilerServices;

namespace AppLifeCycle
{
  /// <summary>
  /// A front end to the ErrorManager_t singleton.  Purpose is to simplify the
  /// logging process.
  /// </summary>
  public static class Errors
  {
    #region Bug related static methods.
    /// <summary>
    /// In ErrorManager_t this records the current stack trace as a fatal error, and that fatal
    /// error is what lets DisplayErrorAndReportLog go on to shut down and prompt.
    /// </summary>
    public static void LogError()
    {
      Module1.ErrorManager().LogError();
    }

    public static void LogError(Exception aException)
    {
      Module1.ErrorManager().LogError(aException);
    }

    /// <summary>
    /// The sbyte pointers are read as null-terminated narrow strings, so each must be valid and
    /// terminated.
    /// </summary>
    public static unsafe void LogError(sbyte* aFileName, UInt16 aLineNumber, sbyte* aWhat, string aDumpFilePath)
    {
      Module1.ErrorManager().LogError(aFileName, aLineNumber, aWhat, aDumpFilePath);
    }

    public static unsafe void LogError(sbyte* aFileName, UInt16 aLineNumber, sbyte* aWhat)
    {
      Module1.ErrorManager().LogError(aFileName, aLineNumber, aWhat);
    }

    public static unsafe void LogError(sbyte* aFileName, UInt16 aLineNumber, win.StructuredException_t* aException)
    {
      Module1.ErrorManager().LogError(aFileName, aLineNumber, aException);
    }

    public static unsafe void LogError(@base.except.Exception_t* aException)
    {
      Module1.ErrorManager().LogError(aException);
    }

    public static void AddFileToLog(string aDescription, string aLogFileName, string aLogFilePath)
    {
      Module1.ErrorManager().AddFileToLog(aDescription, aLogFileName, aLogFilePath);
    }

    /// <summary>
    /// Non-fatal entries get a new identifier but leave the fatal flag alone, so if only these are
    /// logged, DisplayErrorAndReportLog keeps returning false.
    /// </summary>
    public static unsafe void LogNonFatalError(@base.except.Exception_t* aException, sbyte* aFileName, UInt16 aLineNumber)
    {
      Module1.ErrorManager().LogNonFatalError(aException, aFileName, aLineNumber);
    }

    public static unsafe void LogNonFatalError(string aDescription, sbyte* aFileName, UInt16 aLineNumber)
    {
      Module1.ErrorManager().LogNonFatalError(aDescription, aFileName, aLineNumber);
    }

    public static void LogNonFatalError(Exception aException, string aDescription)
    {
      Module1.ErrorManager().LogNonFatalError(aException, aDescription);
    }

    public static unsafe void LogNonFatalError(Exception aException, sbyte* aFileName, UInt16 aLineNumber)
    {
      Module1.ErrorManager().LogNonFatalError(aException, aFileName, aLineNumber);
    }

    public static bool DisplayErrorAndReportLog()
    {
      return Module1.ErrorManager().DisplayErrorAndReportLog();
    }

    /// <summary>
    /// Unlike DisplayErrorAndReportLog, this submits even when nothing fatal was logged, with an
    /// empty email and description.
    /// </summary>
    public static void ReportLogWithoutDisplay()
    {
      Module1.ErrorManager().ReportLogWithoutDisplay();
    }
    #endregion
    
    public static void ReportErrorLog()
    {
      Module1.ErrorManager().ReportErrorLog();
    }

    public static void AddErrorTextProvider(ErrorTextProviderIntf_t aTextProvider)
    {
      Module1.ErrorManager().AddErrorTextProvider(aTextProvider);
    }

    /// <summary>
    /// Null or empty data is dropped; anything else is appended to every later entry, and it can't
    /// be removed.
    /// </summary>
    public static void ReportAdditionalData(string aData)
    {
      Module1.ErrorManager().ReportAdditionalData(aData);
    }

    /// <summary>
    /// Empty until the first entry is written; every entry, fatal or not, replaces it with a new
    /// 32-digit GUID.
    /// </summary>
    public static string LastErrorIdentifier()
    {
      return Module1.ErrorManager().LastErrorIdentifier();
    }

    /// <summary>
    /// The program's start: analytics starts with it.
    /// </summary>
    public static void Startup()
    {
      Module1.SystemStartup();
    }

    /// <summary>
    /// The program's exit: the error service and analytics shut down.
    /// </summary>
    public static void Shutdown()
    {
      Module1.SystemShutdown();
    }

    public static string LogFilePath()
    {
      return Module1.ErrorManager().LogFilePath();
    }

  }
}
