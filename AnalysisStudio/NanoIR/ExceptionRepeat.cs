using System;

namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// An error whose message already says all the user needs (shown as it is, without an "Error." prefix).
    /// </summary>
    public class ExceptionRepeat : Exception
    {
        /// <summary>
        /// The message is kept as given; any inner exception carries the cause.
        /// </summary>
        public ExceptionRepeat(string message, Exception innerException = null) : base(message, innerException) { }
    }
}
