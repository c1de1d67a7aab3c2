using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Garvodor.OpusToolkitNet
{
    /// <summary>
    /// Used to expose OPUS errors
    /// </summary>
    [Serializable]
    public class OpusException : Exception, ISerializable
    {
        /// <summary>
        /// The command that failed. It is empty when a constructor without a command line was used.
        /// </summary>
        public string commandline
        {
            get { return _exceptionData; }
        }

        string _exceptionData = string.Empty;

        #region .Net Serialization
        
        
        /// <summary>
        /// The default <c>OpusException</c> class constructor
        /// </summary>
        public OpusException() { }
        /// <summary>
        /// The <c>OpusException</c> class constructor providing an error report
        /// </summary>
        /// <param name="message">Error message</param>
        public OpusException(string message) : base(message) { }
        /// <summary>
        /// The <c>OpusException</c> class constructor providing an error report and a reference to innerException
        /// </summary>
        /// <param name="message">Error message</param>
        /// <param name="innerException">Reference to innerException</param>
        public OpusException(string message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// The <c>OpusException</c> class constructor providing an error report and commandline
        /// </summary>
        /// <param name="commandline">Commandline string</param>
        /// <param name="message">Error message</param>
        public OpusException(string commandline, string message) : base(message)
        {
            _exceptionData = commandline;
        }
        /// <summary>
        /// The <c>OpusException</c> class constructor providing an error report and error source
        /// </summary>
        /// <param name="commandline">Commandline string</param>
        /// <param name="message">Error message</param>
        /// <param name="innerException">Reference to innerException</param>
        public OpusException(string commandline, string message, Exception innerException) : base(message, innerException) { _exceptionData = commandline; }
        /// <summary>
        /// Internal.
        /// </summary>
        protected OpusException(SerializationInfo info, StreamingContext context) : base(info, context) { _exceptionData = info.GetString("OpusException"); }
        /// <summary>
        /// Internal.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base writes the message and inner exception first, and then the command line is
            // added under its own key.
            base.GetObjectData(info, context);
            info.AddValue("OpusException", _exceptionData);
        }

        #endregion

    }
}
