/*
 * Both constructors do all their work immediately. They pull the file, line, message and error
 * code out of the exception and hand them to Display, which logs and reports the error. The first
 * constructor takes file and line from its caller and reads only the message and code from the
 * structured exception, through a cast to glo.Exception_t.
 */
namespace bc
{
    internal partial class FatalError_t
    {
        public unsafe FatalError_t(sbyte* aFileName, ushort aLineNumber, win.StructuredException_t* aException, glo.hw* aOpenGLVersion, std.ahy* aFileList)
        {
            this.Display(aFileName, aLineNumber, Module1.GetErrorMessage((glo.Exception_t*)aException), Module1.GetErrorCode((glo.Exception_t*)aException), aOpenGLVersion, aFileList);
        }

        /// <summary>
        /// Logs the fault with its code through the application's error manager, then shuts down
        /// and lets the user report the log.
        /// </summary>
        private unsafe void Display(sbyte* aFileName, ushort aLineNumber, sbyte* aWhat, int aErrorCode, glo.hw* aOpenGLVersion, std.ahy* aFileList)
        {
            // Written as eight uppercase hex digits, so 255 becomes "Error code: 0x000000FF" and
            // -1 becomes "Error code: 0xFFFFFFFF".
            AppLifeCycle.Errors.ReportAdditionalData(string.Format("Error code: 0x{0:X8}", aErrorCode));
            AppLifeCycle.Errors.LogError(aFileName, aLineNumber, aWhat);
            AppLifeCycle.Errors.DisplayErrorAndReportLog();
        }

        public unsafe FatalError_t(glo.Exception_t* aException, glo.hw* aOpenGLVersion, std.ahy* aFileList)
        {
            // Here file and line come from the exception itself rather than from the caller.
            this.Display(Module1.GetFileName(aException), Module1.GetLineNumber(aException), Module1.GetErrorMessage(aException), Module1.GetErrorCode(aException), aOpenGLVersion, aFileList);
        }
    }
}
