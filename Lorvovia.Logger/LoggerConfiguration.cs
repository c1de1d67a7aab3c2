/*
 * Holds the logger's settings and moves them to and from an XML file with XmlSerializer; Logger
 * reads every setting through its Config property. Deserialize reads the file or falls back to
 * defaults, ValidateConfigValues repairs the log directory and line width, and a file that was
 * missing or read successfully is then rewritten with every setting filled in.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Lorvovia.Logger
{
    public class LoggerConfiguration
    {
        [XmlIgnore]
        public static string FileName
        {
            get
            {
                return "logger.config";
            }
        }

        /// <summary>
        /// Replaced by DefaultLogDirectoryPath in ValidateConfigValues when Path.GetFullPath
        /// rejects it.
        /// </summary>
        [XmlElement("LogDirectory")]
        public string LogDirectoryPath { get; set; } = "";

        [XmlElement("Enabled")]
        public bool LogEnabled { get; set; } = true;

        [XmlElement("LogAsync")]
        public bool LogAsync { get; set; } = true;

        /// <summary>
        /// A public field rather than a property; XmlSerializer writes fields too, and stores the
        /// enum by member name.
        /// </summary>
        [XmlElement("VerbosityLevel")]
        public Logger.Severity VerbosityLevel = Logger.Severity.Warning;

        [XmlElement("MessageQueueSize")]
        public int MaxMessageQueueCount { get; set; } = 1000000;

        /// <summary>
        /// -1 keeps logs forever; only values above zero enable deletion.
        /// </summary>
        [XmlElement("MonthsToKeepLogs")]
        public int FileExpirationTimeInMonths { get; set; } = -1;

        /// <summary>
        /// Read from XML as is, without the 1–1024 clamp that MaxFileSizeInBytes' setter applies.
        /// </summary>
        [XmlElement("FileSizeLimitInMB")]
        public int MaxFileSizeInMegaBytes { get; set; } = 100;

        [XmlIgnore]
        public long MaxFileSizeInBytes
        {
            // The cast to long comes before the multiplication, so large counts do not overflow
            // int: 100 gives 104,857,600 bytes.
            get { return (long)MaxFileSizeInMegaBytes*(1024*1024); }
            set
            {
                // Truncates to whole megabytes and clamps to 1–1024: 500,000 bytes becomes 1 MB
                // and 2 GB becomes 1024.
                MaxFileSizeInMegaBytes = Math.Min(1024, Math.Max(1, (int)(value / (1024 * 1024))));
            }
        }
        
        [XmlElement("LogLineSize")]
        public int LogLineSize { get; set; } = 150;
        [XmlElement("RetryAttempts")]
        public int RetryAttempts { get; set; } = 10;


        /// <summary>
        /// XmlSerializer needs a public parameterless constructor.
        /// </summary>
        public LoggerConfiguration()
        {
        }

        /// <summary>
        /// Repairs values in place; throws only when both the configured directory and
        /// DefaultLogDirectoryPath are rejected.
        /// </summary>
        public static void ValidateConfigValues(LoggerConfiguration config)
        {
            try
            {
                try
                {
                    // Used only as a check that throws for a path GetFullPath rejects, such as
                    // null; the result is discarded.
                    Path.GetFullPath(config.LogDirectoryPath);
                }
                catch (Exception)
                {
                    // Falls back to the Logs folder that Logger.StartLogger sets beside the config
                    // file before it calls Deserialize.
                    config.LogDirectoryPath = DefaultLogDirectoryPath;
                    Path.GetFullPath(config.LogDirectoryPath);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Logs directory is invalid, cannot start logger", e);
            }

            // Widths below 5 are reset to the default 150; other sizes, counts and limits are not
            // checked here.
            if (config.LogLineSize < 5)
            {
                config.LogLineSize = 150;
            }
        }

        public void Serialize(string filepath)
        {
            var destPath = filepath;
            // Writes filepath~ first and swaps it in, keeping the old file as filepath# during
            // File.Replace, so a failure while writing leaves the existing config in place.
            var backupPath = filepath + "#";
            var tmpPath = filepath + "~";

            try
            {
                // Written as UTF-16 (Encoding.Unicode).
                using (var settingsFileStream = new FileStream(tmpPath, FileMode.Create, FileAccess.Write))
                using (var sw = new StreamWriter(settingsFileStream, System.Text.Encoding.Unicode))
                {
                    var xs = new XmlSerializer(GetType());
                    xs.Serialize(sw, this);
                }
                if (File.Exists(destPath))
                {
                    File.Replace(tmpPath, destPath, backupPath);
                }
                else
                {
                    File.Move(tmpPath, destPath);
                }

                // The backup is needed only during the swap.
                if (File.Exists(backupPath))
                {
                    File.Delete(backupPath);
                }

                return;
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Error writing to '{0}'", filepath), e);
            }
            finally
            {
                // cleanup tmpfile
                try
                { if (File.Exists(tmpPath)) File.Delete(tmpPath); }
                catch { }
            }
        }

        /// <summary>
        /// A missing file yields defaults; a file that exists but cannot be read yields defaults
        /// without validation or a rewrite. Otherwise the values are validated and saved back, so
        /// elements absent from the file get their defaults written out.
        /// </summary>
        public static LoggerConfiguration Deserialize(string filepath)
        {
            LoggerConfiguration settings = null;

            if (File.Exists(filepath))
            {
                try
                {
                    using (var settingsFileStream = new FileStream(filepath, FileMode.Open, FileAccess.Read))
                    {
                        var xs = new XmlSerializer(typeof (LoggerConfiguration));
                        settings = (LoggerConfiguration) xs.Deserialize(settingsFileStream);
                    }
                }
                catch (Exception e)
                {
                    // fall back on default config
                    try
                    {
                        settings = new LoggerConfiguration();
                    }
                    catch (Exception)
                    {
                        // there's really nothing we can do, let app crash
                        throw new Exception("Invalid Default Logger Configuration", e);
                    }

                    return settings;
                }
            }
            else
            {
                settings = new LoggerConfiguration();
            }

            if(settings != null)
            { 
                ValidateConfigValues(settings);

                //If we are here, then we want to rewrite proper values to our config file
                settings.Serialize(filepath);
            }


            return settings;
        }
        /// <summary>
        /// Set by Logger.StartLogger to the Logs folder beside the config path, and read by
        /// ValidateConfigValues as the fallback directory.
        /// </summary>
        public static string DefaultLogDirectoryPath = "";

    }
}
