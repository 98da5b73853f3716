/*
 * Checks how the static Log routes messages to its console, file, output and AppCenter channels.
 * Start initializes Log with a set of channels and attaches fresh Sink objects that record what
 * each channel receives. Every test therefore begins with empty sinks while sharing the static
 * Log, which is why the class sits in the Log collection.
 */
using Foundation.Core.BusinessLayer.Logger;
using Microsoft.AppCenter.Analytics;
using Xunit;

namespace Foundation.Core.Tests.Infrastructure
{
    [Collection("Log")]
    public class LogTests
    {
        /// <summary>
        /// One type fills all three sink roles: Lines collects console or file text as tag plus
        /// message, and Messages collects output entries together with their type.
        /// </summary>
        private class Sink : IConsoleLog, IFileLog, IOutput
        {
            public readonly List<string> Lines = new List<string>();
            public readonly List<LogMessage> Messages = new List<LogMessage>();
            public void InitializeLogger(bool isAlphaBuild) { }
            public void InitializeFileLogger(bool isAlphaBuild, string logFilePath = null) { }
            public void Log(string logTag, string logMessage) => Lines.Add(logTag + " " + logMessage);
            public string GetFileLogs() => string.Join("\n", Lines);
            public bool ClearFileLogs() { Lines.Clear(); return true; }
            public void Write(LogMessage message) => Messages.Add(message);
        }

        private static (Sink console, Sink file, Sink output) Start(LogChannels channels)
        {
            var console = new Sink();
            var file = new Sink();
            var output = new Sink();
            // The channels are set first, then the sinks are attached to Log.Instance; the console
            // and file sinks go through a Logger, and the output sink is set directly.
            Log.Initialize(channels);
            Log.Instance.Logger = new Logger(console, file);
            Log.Instance.Output = output;
            return (console, file, output);
        }

        [Fact]
        public void MessagesReachTheSinksOfTheInitializedChannelsWithTheirType()
        {
            var (console, file, output) = Start(LogChannels.Console | LogChannels.Output);

            // Passing None for a single call leaves routing to the channels that Initialize turned
            // on.
            Log.Message("hello", "Header", LogChannels.None);
            Log.Warning("careful");
            Log.Error("broken");
            Log.Exception(new InvalidOperationException("boom"));

            // Four calls give four console lines, and the file sink stays empty because File was
            // not initialized.
            Assert.Equal(4, console.Lines.Count);
            Assert.Contains("[Log] Header: hello", console.Lines[0]);
            Assert.Empty(file.Lines);
            Assert.Equal(new[] { LogMessageType.Log, LogMessageType.Warning, LogMessageType.Error, LogMessageType.Exception },
                output.Messages.Select(m => m.Type));
            Assert.Contains("boom", output.Messages[3].Content);
        }

        [Fact]
        public void NothingIsWrittenWithoutAnActiveChannel()
        {
            var (console, file, output) = Start(LogChannels.None);
            // With no channel initialized, even an explicit Console request writes nothing, so a
            // per-call channel cannot turn on one that Initialize left off.
            Log.Message("hello");
            Log.Error("broken", null, LogChannels.Console);
            Assert.Empty(console.Lines);
            Assert.Empty(file.Lines);
            Assert.Empty(output.Messages);

            (console, file, output) = Start(LogChannels.Console | LogChannels.File);
            // A per-call File channel limits this message to the file, even though Console is also
            // initialized.
            Log.Message("only file", null, LogChannels.File);
            Assert.Empty(console.Lines);
            Assert.Single(file.Lines);
        }

        [Fact]
        public void WarningsAndErrorsAreTrackedOnTheAppCenterChannel()
        {
            var (_, file, _) = Start(LogChannels.AppCenter);
            Log.Instance.AppCenterTracker = new AppCenterTracker(Log.Instance.Logger);
            var before = Analytics.TrackedEvents.Count;

            Log.Message("not tracked");
            Log.Error("tracked");

            // Counting from the value taken before keeps the check valid however many events
            // earlier tests left in the static Analytics.TrackedEvents; the plain message adds
            // none and the error adds one.
            Assert.Equal(before + 1, Analytics.TrackedEvents.Count);
            Assert.Equal("Error", Analytics.TrackedEvents.Last().Key);
            Assert.Single(file.Lines);
        }
    }
}
