using System;

namespace Lorvovia.DAQmx
{
    using DAQmx = NationalInstruments.DAQmx;

    /// <summary> Class manages a digital input channel. </summary>
    public class DigitalLineInput : IDisposable
    {
        DAQmx.DigitalSingleChannelReader reader;
        DAQmx.Task task;

        /// <summary> Initializes a new instance of the <see cref="DigitalLineInput"/> class with uninitialized properties. </summary>
        public DigitalLineInput() { }

        /// <summary> Initializes a new instance of the <see cref="DigitalLineInput"/> class with the specified properties. </summary>
        /// <param name="physicalChannel">Name of the physical output channel.</param>
        public DigitalLineInput(string physicalChannel)
        {
            PhysicalChannel = physicalChannel;
        }

        /// <summary> Indicates whether an DI channel has been initialized and configured. </summary>
        public bool IsInitialized { get { return null != task; } }

        /// <summary> The full physical identifier for the digital input line. </summary>
        public string PhysicalChannel { get; set; }

        /// <summary> Initializes digital input. </summary>
        public void Initialize()
        {
            try
            {
                // Disposes any earlier task so repeated initialization does not keep two tasks
                // open.
                Deinitialize();

                // The GUID suffix keeps task names unique across instances.
                task = new DAQmx.Task(string.Format("digitalInput{0}", Guid.NewGuid().ToString()));
                // One channel per line keeps the single-line read below tied to just this line.
                task.DIChannels.CreateChannel(PhysicalChannel, "", DAQmx.ChannelLineGrouping.OneChannelForEachLine);
                reader = new DAQmx.DigitalSingleChannelReader(task.Stream);
            }
            catch (DAQmx.DaqException e)
            {
                // Drops a partly configured task so IsInitialized reports false after a failed
                // setup.
                Deinitialize();
                throw e;
            }
        }

        /// <summary> Releases the digital input task. </summary>
        public void Deinitialize()
        {
            try
            {
                // Errors are swallowed so this can run inside Initialize's catch without hiding
                // the original exception.
                if (null != task) { task.Dispose(); task = null; }
            }
            catch { }
        }

        /// <summary> Reads a single digital input line. </summary>
        /// <returns>Boolean value indicating logic level read from the channel.</returns>
        public bool Read()
        {
            // Unlike analog reads, this takes no shared lock; requires a successful Initialize
            // first.
            return reader.ReadSingleSampleSingleLine();
        }

        /// <summary> Provides a list of valid digital input channel names. </summary>
        /// <returns>Array of valid digital input line names.</returns>
        public static string[] GetValidLines()
        {
            return DAQmx.DaqSystem.Local.GetPhysicalChannels(DAQmx.PhysicalChannelTypes.DILine, DAQmx.PhysicalChannelAccess.External);
        }
        #region IDisposable Support
        bool disposed;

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
