/*
 * Exception type with the three usual constructors: none, a message, or a message with an inner
 * exception.
 */
using System;

namespace Lorvovia.Exceptions {
	public class HardwareException : Exception {
		public HardwareException() {
		}

		public HardwareException(string message) : base(message) {
		}

		public HardwareException(string message, Exception innerException) : base(message, innerException) {
		}
	}
}
