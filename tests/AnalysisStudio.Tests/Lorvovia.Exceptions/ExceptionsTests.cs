/*
 * Tests cancellation checks against a wait handle, and the flattening of nested and aggregated
 * exceptions into one text, where each level of nesting adds a '>' before the type name and
 * message.
 */
using System;
using System.Threading;
using Lorvovia.Exceptions;
using Xunit;

namespace AnalysisStudio.Tests.Exceptions
{
    public class ExceptionsTests
    {
        [Fact]
        public void CheckForCancel_ThrowsOnlyWhenTheHandleIsSet()
        {
            using (var cancel = new ManualResetEvent(false))
            {
                // An unset handle returns without throwing.
                CancelException.CheckForCancel(cancel);
                cancel.Set();
                Assert.Throws<CancelException>(() => CancelException.CheckForCancel(cancel));
            }
        }

        [Fact]
        public void GetExceptionMessages_ListsNestedAndAggregatedMessages()
        {
            var ex = new AggregateException("outer",
                new HardwareException("stage lost", new InvalidOperationException("port closed")),
                new TimeoutException("no reply"));
            string text = Lorvovia.Utilities.Exceptions.GetExceptionMessages(ex);
            Assert.Contains("stage lost", text);
            Assert.Contains(">>System.InvalidOperationException | port closed", text);
            Assert.Contains(">System.TimeoutException | no reply", text);
            // Inner exceptions are listed in the order they were given to the AggregateException.
            Assert.True(text.IndexOf("stage lost") < text.IndexOf("no reply"));
        }
    }
}
