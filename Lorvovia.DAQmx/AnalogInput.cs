using System;

namespace Lorvovia.DAQmx
{
    using DAQmx = NationalInstruments.DAQmx;

    /// <summary> Class manages a single analog input channel. </summary>
    public class AnalogInput : IDisposable
    {
        /// <summary> Enumerates physical terminal configurations available to the analog input channel. </summary>
        public enum TerminalConfiguration { Nrse = 10078, Rse = 10083, Differential = 10106, Pseudodifferential = 12529 }

        /// <summary>
        /// Static, so one lock serializes reads across every AnalogInput instance, not just this
        /// one.
        /// </summary>
        private static object syncRoot = new object();

        private DAQmx.AnalogSingleChannelReader reader;
        private DAQmx.Task task;

        /// <summary> Initializes a new instance of the <see cref="AnalogInput" /> class with uninitialized properties. </summary>
        public AnalogInput() { }

        /// <summary> Initializes a new instance of the <see cref="AnalogInput" /> class with the specified properties. </summary>
        /// <param name="physicalChannel">Name of the physical output channel.</param>
        /// <param name="termConfig">Terminal configuration to use when accessing the channel.</param>
        /// <param name="minVolts">Minimum allowable voltage.</param>
        /// <param name="maxVolts">Maximum allowable voltage.</param>
        public AnalogInput(string physicalChannel, TerminalConfiguration termConfig, double minVolts, double maxVolts)
        {
            PhysicalChannel = physicalChannel;
            TermConfig = termConfig;
            MinVolts = minVolts;
            MaxVolts = maxVolts;
        }

        /// <summary> Indicates whether an AI task has been initialized and configured. </summary>
        public bool IsInitialized { get { return null != task; } }

        /// <summary> The full physical identifier for the analog input channel. </summary>
        public string PhysicalChannel { get; set; }

        /// <summary> Minimum allowable voltage. </summary>
        public double MinVolts { get; set; }

        /// <summary> Maximum allowable voltage. </summary>
        public double MaxVolts { get; set; }

        /// <summary> Terminal configuration to use when accessing the channel. </summary>
        public TerminalConfiguration TermConfig { get; set; }

        /// <summary> Converts <see cref="TermConfig"/> into a format that is usable with the DAQmx API. </summary>
        protected DAQmx.AITerminalConfiguration DAQmxTermConfig
        {
            get
            {
                switch(TermConfig)
                {
                    case TerminalConfiguration.Nrse: { return DAQmx.AITerminalConfiguration.Nrse; }
                    case TerminalConfiguration.Rse: { return DAQmx.AITerminalConfiguration.Rse; }
                    case TerminalConfiguration.Differential: { return DAQmx.AITerminalConfiguration.Differential; }
                    case TerminalConfiguration.Pseudodifferential: { return DAQmx.AITerminalConfiguration.Pseudodifferential; }
                    // Values cast from integers outside the four named members fall back to
                    // differential instead of failing.
                    default: { return DAQmx.AITerminalConfiguration.Differential; }
                }
            }
        }

        /// <summary> Lock object shared by analog input reads. </summary>
        public static object SyncRoot { get { return syncRoot; } }

        /// <summary> Initializes the analog input channel. </summary>
        public void Initialize()
        {
            try
            {
                // Re-initializing disposes any earlier task first, so calling Initialize twice
                // does not keep two tasks open.
                Deinitialize();

                // The GUID suffix keeps task names unique across instances and repeated
                // initializations.
                task = new DAQmx.Task(string.Format("analogInput{0}", Guid.NewGuid().ToString()));
                task.AIChannels.CreateVoltageChannel(PhysicalChannel, "", DAQmxTermConfig, MinVolts, MaxVolts, DAQmx.AIVoltageUnits.Volts);
                reader = new DAQmx.AnalogSingleChannelReader(task.Stream);
            }
            catch (DAQmx.DaqException e)
            {
                // Drops a partly configured task so IsInitialized reports false after a failed
                // setup.
                Deinitialize();
                throw e;
            }
        }

        /// <summary> Releases the analog input task. </summary>
        public void Deinitialize()
        {
            try
            {
                // Nulling the field makes repeated calls no-ops and IsInitialized false; errors
                // are swallowed so this can run inside Initialize's catch without hiding the
                // original exception.
                if (null != task) { task.Dispose(); task = null; }
            }
            catch { }
        }

        /// <summary> Reads a single value from the analog input channel. </summary>
        /// <returns>Read value.</returns>
        public double Read()
        {
            // Requires a successful Initialize first; before that reader is null.
            lock(SyncRoot)
            {
                return reader.ReadSingleSample();
            }
        }

        /// <summary> Provides a list of valid analog input channel names. </summary>
        /// <returns>Array of valid analog input channel names.</returns>
        public static string[] GetValidLines()
        {
            // External access limits the list to channels exposed on device terminals.
            return DAQmx.DaqSystem.Local.GetPhysicalChannels(DAQmx.PhysicalChannelTypes.AI, DAQmx.PhysicalChannelAccess.External);
        }
        #region IDisposable Support
        private bool disposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes Dispose safe to call more than once.
            if (!disposed)
            {
                if (disposing)
                {
                    Deinitialize();
                }
                disposed = true;
            }
        }
        #endregion
    }
}
