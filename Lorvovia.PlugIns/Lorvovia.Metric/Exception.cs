namespace Lorvovia.Metric
{
    /// <summary>
    /// An error raised by the plug-in maths; kept out of the XML state of plug-ins.
    /// </summary>
    internal class Exception : System.Exception
    {
        /// <summary>
        /// Keeps only the message, with no inner exception.
        /// </summary>
        public Exception(string message) : base(message) { }
    }
}
