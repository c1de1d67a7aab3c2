/*
 * Exception type for cancellation, with a helper that throws it when a wait handle is found
 * signaled.
 */
using System.Threading;

namespace Lorvovia.Exceptions {
	public class CancelException : System.Exception {
		public static void CheckForCancel( WaitHandle cxEvent, int waitTimeInmsec = 0 ) {
			// The default wait of zero only polls the handle and returns at once.
			if (cxEvent.WaitOne(waitTimeInmsec))
			{
				throw new CancelException();
			}
		}

		public CancelException() {
		}

		public CancelException(string message) : base(message) {
		}

		public CancelException(string message, System.Exception innerException) : base(message, innerException) {
		}
	}
}
