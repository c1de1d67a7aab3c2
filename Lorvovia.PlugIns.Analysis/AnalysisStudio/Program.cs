using System;

namespace AnalysisStudio
{
    /// <summary>
    /// The error reporting of AnalysisStudio.Program that the linked AsyncUpdateWorker (AnalysisStudio) calls; the plug-in
    /// assembly cannot reach the program's own, so the errors go to the message box and the trace here.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The user sees only ex.Message. The full text with the stack trace goes to the trace
        /// output through WriteToErrorLog.
        /// </summary>
        public static void ShowErrorMessage(Exception ex, string caption)
        {
            Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(ex.Message, caption);
        }

        public static void WriteToErrorLog(Exception ex)
        {
            System.Diagnostics.Trace.WriteLine(ex.ToString());
        }
    }
}
