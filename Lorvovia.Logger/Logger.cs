/*
 * Shared logger that turns log calls into queued items and appends them as formatted text to
 * rolling .log files in a configured directory. StartLogger must run first: it loads
 * LoggerConfiguration, which supplies every setting read here, picks or creates the current file,
 * writes a start banner and, in async mode, starts a background thread. Each Log* call filters by
 * verbosity, wraps the text in a LogMessage or LogDemarcate and enqueues it. WriteLogMessages
 * drains the queue under a file lock, either on the caller's thread (sync) or on the background
 * thread once the wait handle is signalled (async). It rolls to a new file past the size limit and
 * switches to numbered backup files on write errors.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Lorvovia.Utilities;

namespace Lorvovia.Logger
{
    public class Logger
    {
        /// <summary>
        /// Order matters: verbosity checks compare with &gt;=, so a level admits itself and every
        /// level listed before it; LogError does not check the level at all.
        /// </summary>
        public enum Severity { Error, Warning, Info, Debug }

        /// <summary>
        /// Log files are recognised by an exact, case-sensitive match of this extension in
        /// GetAllLogFileInfosByCreationTime.
        /// </summary>
        private const string m_fileExtension = ".log";
        /// <summary>
        /// The file WriteLogMessages appends to; it is replaced when the size limit rolls over to a
        /// new file or a write error switches to a backup file.
        /// </summary>
        public string LogFilePath { get; private set; } = "";

        private const string m_logDirName = "Logs";
        /// <summary>
        /// Number of items dropped by AddToMessageQueue since the last accepted item; the next item
        /// that gets in reports it and resets it.
        /// </summary>
        private int m_skippedItems;

        /// <summary>
        /// Taken from the entry assembly, or from the executing assembly when there is no entry
        /// assembly, and shown in every application-state banner.
        /// </summary>
        public string ApplicationName { get; set; } = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Name;
        public string Version { get; set; } = string.Format("{0}.{1}", (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.Major, (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.Minor);

        private Logger(){}

        /// <summary>
        /// The constructor is private, so every caller shares this one instance.
        /// </summary>
        public static Logger Instance { get; } = new Logger();
        /// <summary>
        /// Null until StartLogger assigns it; every private property below reads through it, so
        /// logging calls need StartLogger to have run first.
        /// </summary>
        public LoggerConfiguration Config { get; set; }

        /// <summary>
        /// These properties map settings onto Config without caching, so a change to Config takes
        /// effect on the next read.
        /// </summary>
        private string LogsDirectoryPath
        {
            get
            {
                return Config.LogDirectoryPath;
            }
            set
            {
                Config.LogDirectoryPath = value;
            }
        }

        private bool LogEnabled
        {
            get
            {
                return Config.LogEnabled;
            }
        }

        private bool LogAsync
        {
            get
            {
                return Config.LogAsync;
            }
        }

        private Severity VerbosityLevel
        {
            get
            {
                return Config.VerbosityLevel;
            }
        }

        /// <summary>
        /// Items are dropped only while the queue already holds more than this many entries.
        /// </summary>
        private int QueueSize
        {
            get
            {
                return Config.MaxMessageQueueCount;
            }
        }

        /// <summary>
        /// Zero or below switches expiry off (see CheckAndDeleteOldestLogFile).
        /// </summary>
        private int FileExpirationInMonths
        {
            get
            {
                return Config.FileExpirationTimeInMonths;
            }
        }

        /// <summary>
        /// A negative value disables the size limit; see IsFileLimitExceeded.
        /// </summary>
        private long FileSizeLimitInBytes
        {
            get
            {
                return Config.MaxFileSizeInBytes;
            }
        }

        /// <summary>
        /// Line width used to lay out banners; LoggerConfiguration resets values below 5 to 150.
        /// </summary>
        private int MessageLimit
        {
            get
            {
                return Config.LogLineSize;
            }
        }

        /// <summary>
        /// How many further backup file names WriteLogMessages tries after the first one fails.
        /// </summary>
        private int NumberOfRetries
        {
            get
            {
                return Config.RetryAttempts;
            }
        }

        /// <summary>
        /// Holds pending items between Log and WriteLogMessages; producers and the writer may run
        /// on different threads.
        /// </summary>
        private ConcurrentQueue<LogItemBase> m_itemQueue = new ConcurrentQueue<LogItemBase>();
        private Thread m_thread;
        private bool m_threadRunning;
        /// <summary>
        /// Signalled on each enqueue; an AutoResetEvent releases one wait per Set, and a Set that
        /// arrives while nobody waits stays pending, so an item enqueued during a write still wakes
        /// the thread afterwards.
        /// </summary>
        private AutoResetEvent m_waitHandle = new AutoResetEvent(false);
        /// <summary>
        /// Keeps the skipped-items notice and the item after it adjacent in the queue, together
        /// with the counter reset.
        /// </summary>
        private static readonly object m_lockQueue = new object();
        /// <summary>
        /// Serialises writers, so sync callers on any thread and the background thread never append
        /// to or roll the file at the same time.
        /// </summary>
        private static readonly object m_lockFile = new object();

        public void StartLogger(string configPath)
        {
            try
            {
                // The default folder, Logs beside the config file, must be set before Deserialize,
                // because validation falls back to it when the configured directory is rejected.
                LoggerConfiguration.DefaultLogDirectoryPath = Path.Combine(Path.GetDirectoryName(configPath), m_logDirName);

                // Deserialize also validates the values and writes them back to configPath.
                Config = LoggerConfiguration.Deserialize(configPath);

                if (!LogEnabled) return;

                if (!Directory.Exists(LogsDirectoryPath))
                {
                    Directory.CreateDirectory(LogsDirectoryPath);
                }

                // Continues the newest existing .log file rather than starting a new one for each
                // run.
                LogFilePath = GetLatestLogFile();
                // Written before the thread starts; in async mode the enqueue sets the wait
                // handle, which stays set, so the new thread writes this banner on its first pass.
                LogApplicationState(ApplicationState.Start);

                // Sync mode starts no thread, and each Log call then writes on the caller's
                // thread.
                if (LogAsync)
                {
                    m_thread = new Thread(LoggerThread);
                    // As a background thread it does not keep the process alive at exit.
                    m_thread.IsBackground = true;
                    m_threadRunning = true;
                    m_thread.Start();
                }
            }
            catch (Exception ex)
            {
                // Startup failures are reported in a dialog and not thrown to the caller.
                Utilities.MessageBox.Forms.ShowErrorMessage(Utilities.Exceptions.GetExceptionMessages(new Exception("Failed to start Logger", ex)), "Logger Error");
            }
        }

        /// <summary>
        /// closes logger.  ok to call more than once
        /// </summary>
        public void StopLogger()
        {
            // Queuing the End banner also signals the wait handle, so a waiting thread wakes and
            // writes what is queued before the flag below is checked again; if logging is already
            // disabled, Log skips the banner.
            LogApplicationState(ApplicationState.End);

            //Make sure to clean thread resources when we end the logger
            m_threadRunning = false;
        }
        
        /// <summary>
        /// Sleeps until AddToMessageQueue signals, drains the queue, and leaves the loop once
        /// m_threadRunning is cleared.
        /// </summary>
        private void LoggerThread()
        {
            while (m_threadRunning)
            {
                m_waitHandle.WaitOne();
                // Exceptions must not escape this method, since an unhandled exception on a thread
                // ends the process.
                try
                {
                    WriteLogMessages();
                }
                catch
                {
                    // logging has been turned off; the check below ends this thread
                }

                // immediately stop logger if file stopped logging
                if (LogEnabled == false) StopLogger();
            }
        }

        /// <summary>
        /// Names the new file after the local time as yyyy-MM-dd_HH-mm-ss.log; two calls within the
        /// same second give the same path, and the overload below then keeps the existing file.
        /// </summary>
        private string CreateLogFile()
        {
            var logFilePath = Path.Combine(LogsDirectoryPath, GetDateTimeFileFormat() + m_fileExtension);
            return CreateLogFile(logFilePath);
        }

        /// <summary>
        /// Creates filePath with a header banner only when it does not exist, so an existing file
        /// is reused unchanged; in both cases it then runs the expiry check, which can delete one
        /// old log.
        /// </summary>
        private string CreateLogFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                using (var fs = File.Create(filePath))
                {
                    using (var sw = new StreamWriter(fs))
                    {
                        // Create log demarcate header
                        var headerDemarcate = new LogDemarcate("Log File Created " + GetDateTime(), MessageLimit, '=');
                        sw.WriteLine(headerDemarcate.ToString());
                    }
                }
            }
            CheckAndDeleteOldestLogFile();
            return filePath;
        }

        // Attempts to get last log file based on creation time, creates a new log file if no log files exist
        private string GetLatestLogFile()
        {
            var path = "";
            var logFileInfos = GetAllLogFileInfosByCreationTime();

            if (logFileInfos.Count > 0)
            {
                path = logFileInfos.First().FullName;
            }
            else
            {
                path = CreateLogFile();
            }
            return path;
        }

        /// <summary>
        /// Lists entries in the log directory with the .log extension, newest creation time first;
        /// any I/O or access failure yields an empty list instead of an exception.
        /// </summary>
        private List<FileSystemInfo> GetAllLogFileInfosByCreationTime()
        {
            var directoryInfo = new DirectoryInfo(LogsDirectoryPath);
            var logFileInfos = new List<FileSystemInfo>();

            try
            {
                logFileInfos = directoryInfo.GetFileSystemInfos()
                    .Where(File => File.Extension == m_fileExtension)
                    .OrderByDescending(@file => @file.CreationTime)
                    .ToList();

                return logFileInfos;
            }
            catch
            {
                return logFileInfos;
            }
        }

        /// <summary>
        /// Deletes at most one file per call, the oldest by creation time, and only when it is at
        /// least FileExpirationInMonths old; zero disables the check as well as negative values.
        /// </summary>
        private void CheckAndDeleteOldestLogFile()
        {
            // Expiration less than 0 signifies infinite log file timeout, thus no need to check expiry
            if (FileExpirationInMonths > 0)
            {
                // The last entry of a newest-first list is the oldest file.
                var fileInfo = GetAllLogFileInfosByCreationTime().Last();
                // With 3 months, a file qualifies when it was created at or before this moment
                // three months ago.
                var expirationTime = DateTime.Now.AddMonths(FileExpirationInMonths*-1);

                if (fileInfo.CreationTime <= expirationTime && File.Exists(fileInfo.FullName))
                {
                    File.Delete(fileInfo.FullName);
                }
            }
        }

        /// <summary>
        /// Errors ignore VerbosityLevel; the compiler fills methodName, fileName (the full source
        /// path) and lineNumber from the call site unless the caller passes them.
        /// </summary>
        public void LogError(string message, string tag = null, [CallerMemberName] string methodName = "",
            [CallerFilePath] string fileName = "", [CallerLineNumber] int lineNumber = -1)
        {
            var logItem = new LogMessage(tag, Severity.Error, message, MessageLimit, methodName, fileName, lineNumber);
            Log(logItem);
        }

        public void LogError(Exception e, string tag = null, [CallerMemberName] string methodName = "",
            [CallerFilePath] string fileName = "", [CallerLineNumber] int lineNumber = -1)
        {
            var logItem = new LogMessage(tag, Severity.Error, Utilities.Exceptions.GetExceptionMessages(e), MessageLimit, methodName, fileName, lineNumber);
            Log(logItem);
        }

        public void LogWarning(string message, string tag = null, [CallerMemberName] string caller = "",
            [CallerFilePath] string fileName = "", [CallerLineNumber] int lineNumber = -1)
        {
            // Written when VerbosityLevel is Warning, Info or Debug; otherwise the call returns
            // without building an item.
            if (VerbosityLevel >= Severity.Warning)
            {
                var logItem = new LogMessage(tag, Severity.Warning, message, MessageLimit, caller, fileName, lineNumber);
                Log(logItem);
            }
        }

        public void LogWarning(Exception e, string tag = null, [CallerMemberName] string caller = "",
            [CallerFilePath] string fileName = "", [CallerLineNumber] int lineNumber = -1)
        {
            if (VerbosityLevel >= Severity.Warning)
            {
                var logItem = new LogMessage(tag, Severity.Warning, Utilities.Exceptions.GetExceptionMessages(e), MessageLimit, caller, fileName, lineNumber);
                Log(logItem);
            }
        }

        public void LogInfo(string message, string tag = null, [CallerMemberName] string memberName = "",
            [CallerFilePath] string fileName = "", [CallerLineNumber] int lineNumber = -1)
        {
            // With VerbosityLevel Info, LogInfo and LogWarning write but LogDebug does not.
            if (VerbosityLevel >= Severity.Info)
            {
                var logItem = new LogMessage(tag, Severity.Info, message, MessageLimit, memberName, fileName, lineNumber);
                Log(logItem);
            }
        }

        public void LogInfo(Exception e, string tag = null, [CallerMemberName] string memberName = "",
            [CallerFilePath] string fileName = "", [CallerLineNumber] int lineNumber = -1)
        {
            if (VerbosityLevel >= Severity.Info)
            {
                var logItem = new LogMessage(tag, Severity.Info, Utilities.Exceptions.GetExceptionMessages(e), MessageLimit, memberName, fileName, lineNumber);
                Log(logItem);
            }
        }

        public void LogDebug(string message, string tag = null, [CallerMemberName] string memberName = "",
            [CallerFilePath] string fileName = "", [CallerLineNumber] int lineNumber = -1)
        {
            // Debug is the last Severity, so only VerbosityLevel Debug admits it.
            if (VerbosityLevel >= Severity.Debug)
            {
                var logItem = new LogMessage(tag, Severity.Debug, message, MessageLimit, memberName, fileName, lineNumber);
                Log(logItem);
            }
        }

        public void LogDebug(Exception e, string tag = null, [CallerMemberName] string memberName = "",
            [CallerFilePath] string fileName = "", [CallerLineNumber] int lineNumber = -1)
        {
            if (VerbosityLevel >= Severity.Debug)
            {
                var logItem = new LogMessage(tag, Severity.Debug, Utilities.Exceptions.GetExceptionMessages(e), MessageLimit, memberName, fileName, lineNumber);
                Log(logItem);
            }
        }

        // LogDemarcation writes a string in the center of a given char line
        public void LogDemarcation(string message, char demarcateChar = '=')
        {
            var item = new LogDemarcate(message, MessageLimit, demarcateChar);
            Log(item);
        }

        /// <summary>
        /// The alias names share the values of the states they point to, so the switch in
        /// LogApplicationState handles them through the same cases.
        /// </summary>
        public enum ApplicationState
        {
            Start,
            End,
            InitStart,
            InitComplete,
            InitFail,
            DeinitStart,
            DeinitComplete,
            DeinitFail,
            Crash,
            Runtime,
            // names the application (Program, MainForm) uses for the states above
            Initializing = InitStart,
            Initialized = InitComplete,
            InitializeFailed = InitFail,
            Deinitializing = DeinitStart,
            Deinitialized = DeinitComplete,
            DeinitializeFailed = DeinitFail
        }

        /// <summary>
        /// Writes a banner such as "AppName 2.3 Started" followed by the time; a value matching no
        /// case leaves the state word empty.
        /// </summary>
        public void LogApplicationState(ApplicationState state)
        {
            // Compute string based off of application state
            var choice = "";

            switch (state)
            {
                case ApplicationState.Start:
                    choice = "Started";
                    break;
                case ApplicationState.End:
                    choice = "Closed";
                    break;
                case ApplicationState.InitStart:
                    choice = "Initialize Started";
                    break;
                case ApplicationState.InitComplete:
                    choice = "Initialize Finished";
                    break;
                case ApplicationState.InitFail:
                    choice = "Initialize Failed";
                    break;
                case ApplicationState.DeinitStart:
                    choice = "Deinitialize Started";
                    break;
                case ApplicationState.DeinitComplete:
                    choice = "Deinitialize Finished";
                    break;
                case ApplicationState.DeinitFail:
                    choice = "Deinitialize Failed";
                    break;
                case ApplicationState.Crash:
                    choice = "Crashed";
                    break;
                case ApplicationState.Runtime:
                    choice = "Runtime Error";
                    break;
            }

            LogDemarcation(string.Format("{0} {1} {2} {3}", ApplicationName, Version, choice, GetDateTime()));
        }

        /// <summary>
        /// Drops everything while logging is disabled. In sync mode the item still goes through the
        /// queue, so overload counting applies and items left from an earlier pass are written
        /// first, in order.
        /// </summary>
        private void Log(LogItemBase logItem)
        {
            if (!LogEnabled) return;

            if (LogAsync)
            {
                AddToMessageQueue(logItem);
            }
            else
            {
                AddToMessageQueue(logItem);
                WriteLogMessages();
            }
        }

        // AddToMessageQueue skips the item if queue exceeds expected size, will send a demarcate of skipped items and will reset skipped counter
        private void AddToMessageQueue(LogItemBase logItem)
        {
            // Checked outside the lock: once the count exceeds QueueSize, each new item is only
            // counted and not stored.
            if (m_itemQueue.Count > QueueSize)
            {
                m_skippedItems++;
                return;
            }

            lock (m_lockQueue)
            {
                if (m_skippedItems > 0)
                {
                    // Placed just ahead of the accepted item to mark where the loss happened;
                    // after 3 drops the next item is preceded by a banner starting "3 LogMessages
                    // were skipped".
                    m_itemQueue.Enqueue(new LogDemarcate(m_skippedItems + " LogMessages were skipped due to queue overload", MessageLimit));
                }
                m_itemQueue.Enqueue(logItem);

                // Reset skipped count
                m_skippedItems = 0;
            }

            // Wakes the background thread; in sync mode no thread waits, and Log writes on the
            // caller's thread instead.
            m_waitHandle.Set();
        }

        // Returns false if the file size limit is disabled
        private bool IsFileLimitExceeded()
        {
            var fileSizeLimit = FileSizeLimitInBytes;
            // A negative FileSizeLimitInMB in the config file turns rollover off, because the XML
            // value does not pass through the 1–1024 clamp in MaxFileSizeInBytes' setter.
            if (fileSizeLimit < 0) return false;

            // FileInfo.Length throws if LogFilePath does not exist, and WriteLogMessages handles
            // that by switching to a backup file.
            return (new FileInfo(LogFilePath).Length > fileSizeLimit);
        }

        /// <summary>
        /// In a custom .NET format, '/' and ':' are replaced by the current culture's date and time
        /// separators.
        /// </summary>
        private string GetDateTime()
        {
            return DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
        }

        private string GetDateTimeFileFormat()
        {
            // Only '-' and '_' serve as separators, so the result is valid in a file name and
            // sorts in time order.
            return DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
        }

        public string GetResultString(params object[] list)
        {
            if (list == null || list.Length < 1) return "Result = <none>";

            return string.Format("Result = {0}", string.Join(", ", list.Select(item => item.ToString().Trim())));
        }

        /// <summary>
        /// GetMethodResultString("Load", 5, "a") gives "Load( 5, a )"; with no values it gives
        /// "Load()".
        /// </summary>
        public string GetMethodResultString(string methodName, params object[] list)
        {
            if (list == null || list.Length < 1) return string.Format("{0}()", methodName);

            return string.Format("{0}( {1} )", methodName, string.Join(", ", list.Select(item => item.ToString().Trim())));
        }

        /// <summary>
        /// Makes control characters visible on one line: a, CR, LF, b becomes
        /// "a&lt;CR&gt;&lt;LF&gt;b"; other characters pass through unchanged.
        /// </summary>
        public static string encodeCrLf(string s)
        {
            string r = string.Empty;
            foreach (char c in s)
            {
                switch (c)
                {
                    case '\n': r += "<LF>"; break;
                    case '\r': r += "<CR>"; break;
                    case '\t': r += "<TAB>"; break;
                    default:
                        r += c;
                        break;
                }
            }
            return r;
        }

        /// <summary>
        /// Drains the queue into LogFilePath under m_lockFile; Log calls it in sync mode and
        /// LoggerThread calls it in async mode.
        /// </summary>
        private void WriteLogMessages()
        {
            try
            {
                // With nothing queued, the file is not opened and the size is not checked.
                if (m_itemQueue.Count == 0) return;

                lock (m_lockFile)
                {
                    // Rolls to a new file before writing if the previous pass stopped at the
                    // limit; items left queued by the break below are written here.
                    if (IsFileLimitExceeded())
                    {
                        LogFilePath = CreateLogFile();
                    }

                    StreamWriter streamWriter = null;
                    // Opened in append mode and disposed after each drain, so no handle stays open
                    // between batches.
                    using (streamWriter = new StreamWriter(LogFilePath, true))
                    {
                        LogItemBase item;
                        // TryDequeue also picks up items enqueued while this loop runs.
                        while (m_itemQueue.TryDequeue(out item))
                        {
                            streamWriter.WriteLine(item.ToString());

                            // Once over the limit the file gets a closing banner and the loop
                            // stops; remaining items stay queued until the next call, which rolls
                            // to a new file at the check above.
                            if (IsFileLimitExceeded())
                            {
                                // Create log demarcate footer
                                var footerDemarcate = new LogDemarcate("Log File Ended " + GetDateTime(), MessageLimit, '=');
                                streamWriter.WriteLine(footerDemarcate.ToString());
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Tries backup files beside the current one: with RetryAttempts 10 and X.log, the
                // names X_bak_0.log to X_bak_10.log are tried, eleven in all, before logging is
                // disabled.
                var retriesLeft = NumberOfRetries;

                while (true)
                {
                    try
                    {
                        var directoryPath = Path.GetDirectoryName(LogFilePath);
                        var fileName = Path.GetFileNameWithoutExtension(LogFilePath);
                        var backupFileName = string.Empty;

                        // if backup file exists, extract file name by removing [_bak_#] at the end
                        if (fileName.Contains("_bak_"))
                        {
                            // Cutting from "_bak_" onward means a failure while on X_bak_4.log
                            // starts again at X_bak_0.log rather than X_bak_4_bak_0.log.
                            var leftIndex = fileName.IndexOf("_bak_");
                            fileName = fileName.Substring(0, leftIndex);
                        }

                        backupFileName = fileName + "_bak_" + (NumberOfRetries - retriesLeft);  // add retry counter to filename

                        var filePath = Path.Combine(directoryPath, backupFileName + m_fileExtension);
                        // This only switches LogFilePath: items still queued are written on the
                        // next call, and items dequeued before the error are not written again.
                        LogFilePath = CreateLogFile(filePath);

                        break;
                    }
                    catch
                    {
                        // Post-decrement: the test sees the value before it drops, so the last
                        // attempt runs with retriesLeft at zero.
                        if (retriesLeft-- > 0) continue;

                        // If unable to write, log has failed to initilize or something has gone horribly wrong
                        // Turn off logger
                        Config.LogEnabled = false;
                        StopLogger();

                        // In sync mode this reaches the caller of the Log method; in async mode
                        // LoggerThread catches it. StopLogger writes no End banner here, because
                        // logging is already disabled.
                        throw new Exception("Unable to write to log file.", e);
                    }
                }
            }
        }

        /// <summary>
        /// Data shared by all queued items: the text and the line width that ToString uses when the
        /// item is written.
        /// </summary>
        private class LogItemBase
        {
            public LogItemBase(string message, int messageLimit)
            {
                Message = message;
                MessageLimit = messageLimit;
            }

            public string Message { get; set; }
            public int MessageLimit { get; set; }
        }

        // LogMessage contains the base requirements to form a log message.
        // Timestamped, severity, and tag followed by the message created by the logging developer
        private class LogMessage : LogItemBase
        {
            public LogMessage(string tag, Severity severity, string message, int messageLimit, string memberName,
                string fileName, int lineNumber)
                : base(message, messageLimit)
            {
                Severity = severity;
                // Captured when the call is made, so a queued item keeps its call time even if it
                // is written later.
                TimeStamp = DateTime.Now;
                MemberName = memberName;
                FileName = fileName;
                LineNumber = lineNumber;

                if (tag != null)
                {
                    Tag = tag;
                }
                else
                {
                    // Without a tag, the caller's source file name is used, so a call from
                    // Orders.cs is tagged Orders.
                    Tag = Path.GetFileNameWithoutExtension(fileName);
                }
            }

            public string Tag { get; set; }
            public Severity Severity { get; set; }
            public DateTime TimeStamp { get; set; }
            public string MemberName { get; set; }
            public string FileName { get; set; }
            public int LineNumber { get; set; }

            private string FormatDateTimeString(DateTime datetime)
            {
                return datetime.ToString("yyyy/MM/dd HH:mm:ss");
            }

            private string GetFormattedMessage()
            {
                // Falls back to the bare message when caller info is missing, for example when the
                // caller passes empty names or a negative line number.
                if (string.IsNullOrEmpty(FileName) || string.IsNullOrEmpty(MemberName) || LineNumber < 0)
                {
                    return Message;
                }

                // Gives "<full path>/Orders.cs - Load (42):" followed by the message on an
                // indented next line.
                return string.Format("{0} - {1} ({2}):\n    {3}", FileName, MemberName, LineNumber, Message);
            }

            public override string ToString()
            {
                // Indents continuation lines by four spaces so multi-line text stays under the
                // header; the result is assigned back to Message.
                Message = Message.Replace("\n", "\n    ");
                // Header shape: "<yyyy/MM/dd HH:mm:ss> <Warning> <Orders>", with the body on the
                // next line, indented.
                return string.Format("<{0}> <{1}> <{2}>\n    {3}", FormatDateTimeString(TimeStamp), Severity, Tag, GetFormattedMessage());
            }
        }

        // LogDemarcate demarcates a given message using a given char and will form a line of the char
        private class LogDemarcate : LogItemBase
        {
            public LogDemarcate(string message, int messageLimit, char demarcateChar = '=')
                : base(message, messageLimit)
            {
                DemarcateChar = demarcateChar;
            }

            public char DemarcateChar { get; set; }

            /// <summary>
            /// Lays the message out in lines exactly MessageLimit characters wide.
            /// </summary>
            public override string ToString()
            {
                var builder = new StringBuilder();
                var minimumSpace = 5;
                var cutOffChar = '-';

                // Creates log deliminator, if the message's length isnt too long, it will be centered in the line seperated by the demarcate char
                if (Message.Length <= MessageLimit - minimumSpace)
                {
                    // Centres the text: at width 150 a 40-char message gets 55 fill chars, the
                    // message, then 150-40-55 = 55; a 41-char message gets 54 on the left and 55
                    // on the right.
                    var charCount = (MessageLimit-Message.Length)/2;
                    // At width 150 a 145-char message gets 5 fill chars on the left and none on
                    // the right, still 150 in all.
                    if (charCount < minimumSpace) charCount = minimumSpace;

                    builder.Append(DemarcateChar, charCount);
                    builder.Append(Message);
                    builder.Append(DemarcateChar, MessageLimit-Message.Length-charCount);
                }
                else
                {
                    // Seperates the lines into appropriate message limits and inserts a charcut to show the rest of the demarcate

                    var remaining = Message.Length;
                    // The first line holds MessageLimit-6 message chars after the five-char lead
                    // plus the cut-off mark, so it is MessageLimit wide.
                    var currentStartIndex = MessageLimit - minimumSpace - 1;

                    builder.Append(DemarcateChar, minimumSpace);
                    builder.Append(Message.Substring(0, currentStartIndex));
                    builder.Append(cutOffChar + "\n");
                    remaining -= currentStartIndex;

                    while (remaining != 0)
                    {
                        var currentMessageLimit = MessageLimit - 1;
                        if (remaining > currentMessageLimit)
                        {
                            builder.Append(Message.Substring(currentStartIndex, currentMessageLimit));
                            builder.Append(cutOffChar + "\n");
                            remaining -= currentMessageLimit;
                            currentStartIndex += currentMessageLimit;
                        }
                        else
                        {
                            currentMessageLimit -= remaining;
                            builder.Append(Message.Substring(currentStartIndex, remaining));
                            // Pads the last piece to MessageLimit: (MessageLimit-1-remaining)+1
                            // fill chars.
                            builder.Append(DemarcateChar, currentMessageLimit+1);
                            break;
                        }
                    }
                }
                return builder.ToString();
            }
        }
    }
}
