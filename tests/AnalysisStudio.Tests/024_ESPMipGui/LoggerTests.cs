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
            new LoggerConfiguration { LogAsync = false, VerbosityLevel = Lorvovia.Logger.Logger.Severity.Info }.Serialize(config);

            var log = Lorvovia.Logger.Logger.Instance;
            log.StartLogger(config);
            log.LogApplicationState(Lorvovia.Logger.Logger.ApplicationState.Initialized);
            log.LogError("laser lost", methodName: "Connect");
            log.LogDebug("below verbosity");

            Assert.Equal(Path.Combine(dir, "Logs"), Path.GetDirectoryName(log.LogFilePath));
            var text = File.ReadAllText(log.LogFilePath);
            Assert.Contains("Initialize Finished", text);
            Assert.Contains("Connect", text);
            Assert.Contains("laser lost", text);
            Assert.DoesNotContain("below verbosity", text);
        }
    }
}
