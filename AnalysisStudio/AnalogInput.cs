/*
 * Reads one configured analog hardware channel, smooths readings with a moving average and
 * converts them with the config's Scale and Offset. Initialize binds an instance to an
 * AnalogInputConfig and opens the DAQmx channel, and it must succeed before any Read. Deinitialize
 * and Dispose release the channel again. A static list holds the live channels: Init fills it from
 * the enabled config entries, GetInput looks channels up by identifier, and Deinit empties it. The
 * callback overloads run a read on the thread pool and hand back either the value or the
 * exception.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Controls;
using Lorvovia.Config;
using Lorvovia.DAQmx;
using Lorvovia.Data;
using Lorvovia.Exceptions;
using Lorvovia.Metric;
using System.Xml.Serialization;
using Lorvovia;
using Lorvovia.PlugIns;

#pragma warning disable CS1591

namespace AnalysisStudio
{
    /// <summary>
    /// Analog input class.
    /// </summary>
    internal class AnalogInput : IDisposable
    {
        #region Members

        /// <summary>
        /// Hardware channel; null until Initialize succeeds and again after Deinitialize.
        /// </summary>
        private Lorvovia.DAQmx.AnalogInput ai_DAQmx;

        /// <summary>
        /// Settings for this channel; set by Initialize and cleared by Deinitialize. Reads need it
        /// to be non-null.
        /// </summary>
        private AnalogInputConfig config;

        private bool disposed;

        /// <summary>
        /// Shared by all instances; it holds only channels that Init fully initialized.
        /// </summary>
        private static System.Collections.Generic.List<AnalogInput> activeList = new System.Collections.Generic.List<AnalogInput>();

        /// <summary>
        /// Also used as the lock object in Read, so concurrent reads update the averaging window
        /// one at a time.
        /// </summary>
        Filter filter = new Filter();

        /// <summary>
        /// Running mean over the last `averages` samples, kept as a list plus a running sum so each
        /// tick costs a constant amount of work.
        /// </summary>
        protected class Filter
        {
            /// <summary>
            /// Any count of 1 or less is stored as 0, which makes Tick pass its input straight
            /// through.
            /// </summary>
            public void Initialize(int numAverages)
            {
                averages = numAverages > 1 ? numAverages : 0;
                Reset();
            }

            public void Reset()
            {
                list.Clear();
                sum = 0.0;
            }

            /// <summary>
            /// Example with a window of 3 and inputs 1, 2, 3, 4: the sums are 1, 3, 6, then 10-1=9.
            /// The outputs are 1, 1.5, 2, then 9/3=3.
            /// </summary>
            public double Tick(double input)
            {
                if (averages > 1)
                {
                    sum += input;
                    list.Add(input);

                    // Only one sample is ever over the limit, because each tick adds exactly one.
                    if (list.Count > averages)
                    {
                        sum -= list[0];
                        list.RemoveAt(0);
                    }

                    // Divides by the current count, so until the window fills the mean covers
                    // fewer samples. For example, inputs 6 then 0 give 6 then 3.
                    return value = sum / list.Count;
                }

                return value = input;
            }

            /// <summary>
            /// The last value Tick returned. Reset does not clear it.
            /// </summary>
            public double Value { get { return value; } }

            private int averages = 0;

            private double value = 0.0;
            private double sum = 0.0;

            System.Collections.Generic.List<double> list = new System.Collections.Generic.List<double>();
        }

        #endregion Members

        #region Properties

        [System.Xml.Serialization.XmlIgnore]
        public string Units
        {
            // An empty string when no config is bound, which Metric, Prefix and DataUnits then
            // parse.
            get { return config != null ? config.Units : ""; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public Color Color
        {
            get
            {
                // Any failure, including an unbound config or an unparsable colour string, yields
                // black.
                try
                {
                    return DataChannel.ColorFromString(config.Color);
                }
                catch { }
                return Color.Black;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public Metric Metric
        {
            get { return Lorvovia.Metric.DataUnit.GetMetric(Units); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public Prefix Prefix
        {
            get { return Lorvovia.Metric.DataUnit.GetPrefix(Units); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public int SignificantDigits
        {
            get { return config != null ? config.SignificantDigits : 0; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public Lorvovia.Metric.DataUnit DataUnits
        {
            get { return new Lorvovia.Metric.DataUnit(Units); }
        }
        #endregion Properties

        #region Functions

        /// <summary>
        /// On any failure, including a null argument, the instance is deinitialized (channel
        /// released, config cleared) before the exception is rethrown, so it never stays half set
        /// up.
        /// </summary>
        public void Initialize(AnalogInputConfig input)
        {
            try
            {
                if (input == null)
                {
                    throw new ArgumentNullException();
                }

                config = input;

                // this needs to be initialized before we initialize the hardware
                filter.Initialize(config.Averages);

                // DAQmx is the only source handled; every other source is rejected.
                if (input.source == AnalogInputSource.DAQmx)
                {
                    ai_DAQmx = new Lorvovia.DAQmx.AnalogInput(input.identifier, input.DAQmxTermConfig, input.minVolts, input.maxVolts);
                    ai_DAQmx.Initialize();

                    // Checked after the hardware Initialize, because constructing the channel
                    // alone does not mean it opened.
                    if (!IsInitialized)
                    {
                        throw new Exception(String.Format("Could not initialize analog input '{0}'", input));
                    }
                }
                else
                {
                    throw new NotSupportedException("Unsupported source type.");
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // Errors raised during cleanup are swallowed so the original exception is the
                    // one that reaches the caller.
                    Deinitialize();
                }
                catch { }
                throw ex;
            }
        }

        /// <summary>
        /// The config is cleared even if disposing the channel throws, so later reads fail instead
        /// of using a stale config.
        /// </summary>
        public void Deinitialize()
        {
            try
            {
                if (ai_DAQmx != null)
                {
                    ai_DAQmx.Dispose();
                    ai_DAQmx = null;
                }
                filter.Reset();
            }
            catch { }
            config = null;
        }

        public bool IsInitialized
        {
            get
            {
                Console.WriteLine("Analog init, do NOT remove otherwise Release version breaks! (Probably optimization error)");
                // True only when the channel object exists and reports itself initialized.
                return ai_DAQmx != null && ai_DAQmx.IsInitialized;
            }
        }

        public double Read()
        {
            double raw = 0.0;

            // For any other source the raw value stays 0, so the result is just Offset.
            if (config.source == AnalogInputSource.DAQmx)
            {
                lock (filter)
                {
                    raw = filter.Tick(ai_DAQmx.Read());
                }
            }

            // Example: with Scale 2 and Offset 0.5, a filtered reading of 1.0 returns 2.5.
            return config.Scale * raw + config.Offset;
        }



        /// <summary>
        /// Does nothing for a null callback. Otherwise the callback runs on a pool thread and gets
        /// either (value, null) or (0.0, exception).
        /// </summary>
        public void Read(Action<double, Exception> callback)
        {
            if (callback != null)
            {
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback((object _) =>
                {
                    Exception readException = null;
                    double val = 0.0;
                    try
                    {
                        val = this.Read();
                    }
                    catch (Exception ex)
                    {
                        readException = ex;
                    }
                    finally
                    {
                        callback(val, readException);
                    }
                }));
            }
        }

        /// <summary>
        /// Never throws: any failure, including an unbound config, returns "err". With
        /// SignificantDigits 3 the format becomes "{0:0.###} ", so 1.23456 reads "1.235 " followed
        /// by the units. With 0 or fewer digits it prints the value's default text.
        /// </summary>
        public string ReadAndFormat(bool includeUnits = true)
        {
            try
            {
                double reading = Read();
                string format = "{0} ";
                if (config.SignificantDigits > 0)
                {
                    char c = '#';
                    string s = "";
                    for (int i = 0; i < config.SignificantDigits; i++)
                        s += c;

                    format = "{0:0." + s + "} ";
                }

                // Uses the current culture, so the decimal separator follows the user's locale.
                return String.Format(System.Globalization.CultureInfo.CurrentCulture.NumberFormat, format, reading) +
                    Units;
            }
            catch
            {
            }
            return "err";
        }

        /// <summary>
        /// Builds the same format as ReadAndFormat but passes the units as the second argument.
        /// Unlike ReadAndFormat, it lets exceptions propagate.
        /// </summary>
        public string ReadFormatted()
        {
            string format = "{0} {1}";
            if (config.SignificantDigits > 0)
            {
                char c = '#';
                string s = "";
                for (int i = 0; i < config.SignificantDigits; i++)
                    s += c;

                format = "{0:0." + s + "} {1}";
            }

            return String.Format(System.Globalization.CultureInfo.CurrentCulture.NumberFormat, format,
                Read(), this.config.Units);
        }

        /// <summary>
        /// On failure the callback receives an empty string and the exception.
        /// </summary>
        public void ReadFormatted(Action<string, Exception> callback)
        {
            if (callback != null)
            {
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback((object _) =>
                {
                    Exception readException = null;
                    string val = String.Empty;
                    try
                    {
                        val = this.ReadFormatted();
                    }
                    catch (Exception ex)
                    {
                        readException = ex;
                    }
                    finally
                    {
                        callback(val, readException);
                    }
                }));
            }
        }

        /// <summary>
        /// Returns a lazily evaluated query, so the enabled flags are read when the caller
        /// enumerates it. A missing list yields an empty sequence.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<AnalogInputConfig> GetAllInputs()
        {
            var list = ConfigFileHardware.Config.AnalogInput;
            if (list != null)
            {
                var enabled1 = from item in list where item.IsEnabled select item;

                return enabled1;
            }
            else
            {
                System.Collections.Generic.IEnumerable<AnalogInputConfig> nothing = new AnalogInputConfig[] { };
                return nothing;
            }
        }

        /// <summary>
        /// Calls Deinit first so that a repeat call replaces the live channels rather than adding
        /// duplicates. Each config that fails is reported and skipped, and the remaining configs
        /// still initialize.
        /// </summary>
        public static void Init()
        {
            Deinit();

            foreach (AnalogInputConfig config in AnalogInput.GetAllInputs())
            {
                try
                {
                    // attempt to initialize, while handling any number of transient errors
                    var input = new AnalogInput();
                    // Retries every 0.2 s until HardwareContainer.USBInitDelayExpired. After that
                    // the next failure is rethrown to the per-config catch, and the channel is
                    // never added.
                    while(true)
                    {
                        try
                        {
                            input.Initialize(config);
                            break;
                        }
                        catch (Exception ex)
                        {
                            if (HardwareContainer.USBInitDelayExpired)
                            {
                                throw ex;
                            }
                            else
                            {
                                // wait before retrying
                                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(0.2f));
                            }
                        }
                    }
                    
                    if (!input.IsInitialized)
                    {
                        throw new Exception(String.Format("Unable to read analog input '{0}'", input.config.identifier));
                    }
                    activeList.Add(input);
                }
                catch (Exception ex)
                {
                    // The channel name fills {0} and the source type fills {1}.
                    Program.ShowErrorMessage(new HardwareException(
                        String.Format("Failed to initialize {1} channel '{0}'.",
                        config.Name, config.source), ex));

                }
            }
        }

        /// <summary>
        /// Each channel's deinitialize and dispose errors are swallowed so the other channels are
        /// still released and the list is always cleared.
        /// </summary>
        public static void Deinit()
        {
            foreach (AnalogInput propertyValue in activeList)
            {
                try
                {
                    propertyValue.Deinitialize();
                    propertyValue.Dispose();
                }
                catch { }
            }
            activeList.Clear();
        }

        /// <summary>
        /// Matches by identifier only and returns the first live channel found, or null when none
        /// matches.
        /// </summary>
        public static AnalogInput GetInput(AnalogInputConfig config)
        {
            return activeList.Find(delegate (AnalogInput input)
            {
                return config.identifier == input.config.identifier;
            }
            );
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes repeated Dispose calls do nothing. The finalizer path (disposing
        /// false) releases nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    Deinitialize();
                }
                disposed = true;
            }
        }

        #endregion Functions
    }
}
#pragma warning restore CS1591
