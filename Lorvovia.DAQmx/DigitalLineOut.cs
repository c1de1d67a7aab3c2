using System;

namespace Lorvovia.DAQmx
{
    using DAQmx = NationalInstruments.DAQmx;

    /// <summary> Writes digital output lines. </summary>
    public class DigitalLineOut
    {
        /// <summary> Provides a list of valid digital output channel names. </summary>
        /// <returns>Array of valid digital output line names.</returns>
        public static string[] GetValidLines()
        {
            return DAQmx.DaqSystem.Local.GetPhysicalChannels(DAQmx.PhysicalChannelTypes.DOLine, DAQmx.PhysicalChannelAccess.External);
        }

        /// <summary> Sets digital output on a specified line. </summary>
        /// <param name="lineName">The name of the digital line that should be modified.</param>
        /// <param name="bOn">Whether the line should be high or low.</param>
        public static void SetOutput(string lineName, bool bOn)
        {
            // A task is created and disposed on every call; using releases it even if the write
            // throws.
            using(var digitalTask = new DAQmx.Task(string.Format("digitalOutput{0}", Guid.NewGuid().ToString())))
            {
                digitalTask.DOChannels.CreateChannel(lineName, "", DAQmx.ChannelLineGrouping.OneChannelForEachLine);
                // Auto-start is true, so the level is driven immediately with no separate Start
                // call.
                new DAQmx.DigitalSingleChannelWriter(digitalTask.Stream).WriteSingleSampleSingleLine(true, bOn);
            }
        }
    }
}
