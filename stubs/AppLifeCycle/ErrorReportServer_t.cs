// Stand-in for the error report upload service, which is not part of this code: a submitted
// report is stored in a local outbox folder instead of being sent.
using System;
using System.IO;

namespace Dorleren
{
  internal static class ErrorReportServer_t
  {
    public static string OutboxFolder { get; set; } = Path.Combine(Path.GetTempPath(), "ErrorReports");

    /// <summary>
    /// Stores the report with the sender's address and description; returns the stored file.
    /// </summary>
    public static string Submit(string aReportPath, string aEmail, string aDescription)
    {
      Directory.CreateDirectory(OutboxFolder);
      string aTarget = Path.Combine(OutboxFolder, Guid.NewGuid().ToString("N") + ".txt");
      File.WriteAllText(aTarget, "From: " + aEmail + Environment.NewLine + aDescription + Environment.NewLine + Environment.NewLine + File.ReadAllText(aReportPath));
      return aTarget;
    }
  }
}
