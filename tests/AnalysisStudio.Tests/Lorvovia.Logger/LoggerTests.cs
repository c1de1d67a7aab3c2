/*
 * Tests the singleton logger, configured from a serialized configuration file. Synchronous logging
 * writes states and messages filtered by the verbosity into a Logs folder beside the
 * configuration, and a disabled configuration writes nothing. Asynchronous logging that cannot
 * write turns itself off instead of raising an unhandled exception. Each test uses its own
 * temporary directory, while the logger instance is shared across them.
 */
using System;
using System.IO;
using Lorvovia.Logger;
using Xunit;

namespace AnalysisStudio.Tests.Logger
{
    public class LoggerTests
    {
        [Fact]
        public void StartLogger_WritesStatesAndMessagesAboveTheVerbosityToTheLogFile()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var config = Path.Combine(dir, LoggerConfiguration.FileName);
            // Logging is synchronous here, so the file is read right after the calls without
            // waiting.
            new LoggerConfiguration { LogAsync = false, VerbosityLevel = Lorvovia.Logger.Logger.Severity.Info }.Serialize(config);

            var log = Lorvovia.Logger.Logger.Instance;
            log.StartLogger(config);
            log.LogApplicationState(Lorvovia.Logger.Logger.ApplicationState.Initialized);
            log.LogError("laser lost", methodName: "Connect");
            log.LogDebug("below verbosity");

            // The log file is placed in a Logs folder next to the configuration file.
            Assert.Equal(Path.Combine(dir, "Logs"), Path.GetDirectoryName(log.LogFilePath));
            var text = File.ReadAllText(log.LogFilePath);
            Assert.Contains("Initialize Finished", text);
            Assert.Contains("Connect", text);
            Assert.Contains("laser lost", text);
            Assert.DoesNotContain("below verbosity", text);
        }

        [Fact]
        public void Logging_WhenTheConfigurationDisablesIt_WritesNothingAndReturns()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var config = Path.Combine(dir, LoggerConfiguration.FileName);
            new LoggerConfiguration { LogEnabled = false, LogAsync = false }.Serialize(config);

            var log = Lorvovia.Logger.Logger.Instance;
            log.StartLogger(config);
            log.LogError("laser lost");
            log.StopLogger();
            // When logging is disabled, not even the Logs folder is created.
            Assert.False(Directory.Exists(Path.Combine(dir, "Logs")));
        }

        [Fact]
        public void AsyncLogging_WhenTheLogFolderBecomesUnwritable_TurnsOffWithoutEndingTheProgram()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var config = Path.Combine(dir, LoggerConfiguration.FileName);
            new LoggerConfiguration { LogAsync = true }.Serialize(config);

            var log = Lorvovia.Logger.Logger.Instance;
            log.StartLogger(config);
            // Polls for up to 5 s (100 x 50 ms) for the background writer to create the file and
            // record the start.
            for (int i = 0; i < 100 && !(File.Exists(log.LogFilePath) && File.ReadAllText(log.LogFilePath).Contains("Started")); i++)
                System.Threading.Thread.Sleep(50);
            Directory.Delete(Path.Combine(dir, "Logs"), true);
            // Putting a plain file at that path blocks the folder from being recreated.
            File.WriteAllText(Path.Combine(dir, "Logs"), "");  // the log folder is gone: nothing can be written there
            object unhandled = null;
            UnhandledExceptionEventHandler onUnhandled = (s, e) => unhandled = e.ExceptionObject;
            AppDomain.CurrentDomain.UnhandledException += onUnhandled;
            try
            {
                log.LogError("laser lost");
                // Waits up to 10 s (200 x 50 ms) for the logger to turn itself off or for an
                // unhandled exception to be caught.
                for (int i = 0; i < 200 && log.Config.LogEnabled && unhandled == null; i++)
                    System.Threading.Thread.Sleep(50);
            }
            finally { AppDomain.CurrentDomain.UnhandledException -= onUnhandled; }
            Assert.Null(unhandled);
            Assert.False(log.Config.LogEnabled);
        }
    }
}
